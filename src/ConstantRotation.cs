using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
    {
        // Spins 90 degrees per second about the local Y axis, independent of frame rate.
        transform.Rotate(0, 90 * Time.deltaTime, 0);
    }
}
