using UnityEngine;

public class ShopItemProperties : MonoBehaviour
{
    public int planeId;
    public SpriteRenderer sprite;

    [HideInInspector]
    public Sprite spriteImage;
    
    public float SpeedMultiplier = 2f; //speed multiplier value
    public float steeringPower = 180f; //steering power of chosen plane
    public float fireRate = 0.5f; //fire rate of plane shoot

    private void Awake()
    {
       // sprite must be assigned in the Inspector, or Awake throws on null.
       spriteImage = sprite.sprite;
    }
}
