using UnityEngine;

public class ShopItemContainer1 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can use it from Start.
    /// </summary>
    public static ShopItemContainer1 instance;

    private void Awake()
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
