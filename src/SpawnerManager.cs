/*
 * Exposes the coin, missile and bonus spawners through a static instance set in Awake.
 */
using UnityEngine;

public class SpawnerManager : MonoBehaviour
{
    public SpawnInPlaneRadius coinspawner;
    public SpawnInPlaneRadius missilespawner;
    public SpawnInPlaneRadius bonusspawner;
    public static SpawnerManager instance;

    private void Awake() 
    {
        instance = this;    
    }
}
