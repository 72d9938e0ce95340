/*
 * Tracks whether one shop entry is owned and whether the player's level allows it. Awake caches
 * the sprite and starting scale. Start refreshes the player level and then sets both flags. Update
 * recomputes ownership every frame from ShopHandler's bought names, the default flag and the VIP
 * subscription.
 */
using System;
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public int price;

    [HideInInspector]
    public SpriteRenderer sprite;

    public Vector3 originalScale;

    [HideInInspector]
    public bool unlocked;

    [HideInInspector]
    public bool unlocked1;

    public bool unlockedByDefault;

    public int unlocksAtLevel = 1;

    private void Awake() 
    {
        sprite = GetComponent<SpriteRenderer>();

        originalScale = transform.localScale;
    }

    private void Start() 
    {
        MissionManager.instance.CheckPlayerPrefsForPlayerCurrentLevel();

        // At player level 3 with unlocksAtLevel 5, unlocked1 stays false; at level 5 or higher it
        // becomes true.
        if(MissionManager.instance.playerLevel >= unlocksAtLevel)
        {
            unlocked1 = true;
        }
        else
        {
            unlocked1 = false;
        }

        if(ShopHandler.instance.GetBoughtItemsNames().Contains(transform.gameObject.name) || unlockedByDefault || SaveManager.Instance.state.isVIPSub == true)
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }

        Debug.Log("Shop Item Start");
    }

    private void Update()
    {
        // This check matches items by GameObject name, and on the next frame it replaces any value
        // that Buy has set.
        if(ShopHandler.instance.GetBoughtItemsNames().Contains(transform.gameObject.name) || unlockedByDefault || SaveManager.Instance.state.isVIPSub == true)
        {
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }
    }
    public void Buy() 
    {
        unlocked = true;
        
        sprite.color = Color.white;
        
        ShopHandler.instance.UnlockShopItem(this);
    }
}
