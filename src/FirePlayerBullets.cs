/*
 * Power-up pickup for the player. On contact it removes itself, makes the plane fire bullets and
 * plays a sound.
 */
using UnityEngine;

public class FirePlayerBullets : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {

        // Only the Player-tagged collider picks this up; missions count it only in career mode.
        if (obj.transform.tag == "Player")
        {
            PickUp();

            if (ModeSelector.instance.gameMode == GameMode.career)
            {
                MissionManager.instance.powersCollected += 1;
            }
        }
    }

    void PickUp()
    {
        DeleteItem();
        Plane.instance.FireBullets();
        SoundsManager.instance.PlayPerfectLandingSound();
    }

    public void DeleteItem()
    {
        // Removed from FollowIcons as a bonus entry before the object is destroyed.
        FollowIcons.instance.RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn.bonus, gameObject);
        Destroy(gameObject);
    }
}
