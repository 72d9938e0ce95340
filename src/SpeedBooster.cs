using UnityEngine;

public class SpeedBooster : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {
        if (obj.transform.tag == "Player")
        {
            PickUp();

            // Boosts count toward missions in career mode alone; other modes still get the boost.
            if(ModeSelector.instance.gameMode == GameMode.career)
            {
                MissionManager.instance.powersCollected++;
            }
        }
    }

    //function for when speed boosted is picked up
    private void PickUp()
    {
        
        // Destroy is deferred to frame end, so the boost and sound below still run.
        DeleteItem();
        Plane.instance.SpeedBooster();

        SoundsManager.instance.PlayPerfectLandingSound();
    }

    //function for when the speed boost is deleted 
    public void DeleteItem()
    {
        FollowIcons.instance.RemoveElement(SpawnInPlaneRadius.ObjectTypeSpawn.bonus, gameObject);
        Destroy(gameObject);
    }
}
