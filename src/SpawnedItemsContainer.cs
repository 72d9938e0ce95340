using UnityEngine;

/// <summary>
/// Has no fields or logic; both of its methods are empty.
/// </summary>
public class SpawnedItemsContainer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
