/*
 * Makes a global access point that spawns copies of an explosion prefab at a given world position.
 */
using UnityEngine;

public class ExplosionSpawner : MonoBehaviour
{
    public static ExplosionSpawner instance;
    public GameObject explosionEffect;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Each copy uses the prefab's own rotation and has no parent; this method never removes it.
    /// </summary>
    public void SpawnExplosion(Vector3 position)
    {
        Instantiate(explosionEffect, position, explosionEffect.transform.rotation);
    }

}
