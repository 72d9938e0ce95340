using UnityEngine;

/// <summary>
/// The shield power-up ("collect shield to safeguard your plane"): the plane is safe from missiles
/// for its shield time.
/// </summary>
public class ShieldPickUp : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {
        if (obj.transform.tag == "Player")
        {
            PickUp();

            if (ModeSelector.instance.gameMode == GameMode.career)
            {
                MissionManager.instance.powersCollected++;
            }
        }
    }

    void PickUp()
    {
        FollowIcons.instance.RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn.bonus, gameObject);
        Destroy(gameObject);
        Plane.instance.ActivateShield();
        SoundsManager.instance.PlayPerfectLandingSound();
    }
}
