using UnityEngine;

public class ShopItemContainer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can use it from Start.
    /// </summary>
    public static ShopItemContainer instance;
    void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
