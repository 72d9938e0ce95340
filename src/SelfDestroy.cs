using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{

    /// <summary>
    /// In seconds, counted from Start.
    /// </summary>
    public float destructionTime = 15; // can be changed to whatever you want.

    // Use this for initialization
    void Start()
    {
        StartCoroutine(selfDestroyRoutine());
    }

    IEnumerator selfDestroyRoutine()
    { // this is a coroutine.
        // WaitForSeconds reads destructionTime when the wait starts, so later changes do not
        // shorten or extend it.
        yield return new WaitForSeconds(destructionTime); // wait for destructionTime seconds
        Destroy(gameObject); // destroy the gameObject that the script is attached to
    }
}
