/*
 * Keeps this object over the player's plane and shows the background layer that matches the
 * selected shop item. Start registers the static instance and picks the initial background. Update
 * then copies the plane's x and z each frame. changeBackground reads
 * ShopHandler.instance.shopItemToUse, so ShopHandler must be set up before Start runs, and it can
 * be called again whenever the selection changes.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Shop item whose name decided the last background choice; it is refreshed on every
    /// changeBackground call.
    /// </summary>
    private ShopItem current;

    /// <summary>
    /// Set in Start rather than Awake, so other scripts can't reach it through this field until
    /// this object's Start has run.
    /// </summary>
    public static CameraFollow instance;

    /// <summary>
    /// Background layers, one per shop item; changeBackground keeps exactly one of these active at
    /// a time.
    /// </summary>
    public GameObject bgLayerGlider;
    public GameObject bgLayerSpitfire;
    public GameObject bgLayerBellX;
    public GameObject bgLayerFalcon;
    public GameObject bgLayerTurbojet;
    public GameObject bgLayerStealth;
    public GameObject bgLayerLockheed;
    public GameObject bgLayerF35A;
    public GameObject bgLayerPropelMan;
    public GameObject bgLayerJetliner;
    public GameObject bgLayerPredator;
    public GameObject bgLayerConcorde;
    public GameObject bgLayerSpider;
    public GameObject bgLayerHelicopter;
    public GameObject bgLayerSpaceship;
    public GameObject bgLayerUfo;
    public GameObject bgLayerDrone;
    public GameObject bgLayerUSPlane;
    public GameObject bgLayerIronBot;
    public GameObject bgLayerArmyJet;

    /// <summary>
    /// Extra effect that is shown only for the "USA Jet" item and hidden for every other item.
    /// </summary>
    [Header("Particles")]
    public GameObject celebration;

	// Use this for initialization
	void Start ()
    {
        instance = this;
       changeBackground();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing is followed while no plane instance exists, and the camera keeps its last
        // position.
        if(PlaneController.instance == null)
        {
            return;
        }
        Vector3 pos = PlaneController.instance.transform.position;
        // Only x and z follow the plane; the camera's own height is kept, so vertical plane
        // movement doesn't move it.
        transform.position = new Vector3(pos.x,transform.position.y, pos.z);
      
	}

    public void changeBackground()
    {
        current = ShopHandler.instance.shopItemToUse;

        // All twenty layers and the celebration effect are switched off first, so the branch below
        // leaves only its own choice visible.
        bgLayerGlider.SetActive(false);
        bgLayerBellX.SetActive(false);
        bgLayerFalcon.SetActive(false);
        bgLayerSpitfire.SetActive(false);
        bgLayerTurbojet.SetActive(false);
        bgLayerLockheed.SetActive(false);
        bgLayerStealth.SetActive(false);
        bgLayerF35A.SetActive(false);
        bgLayerPropelMan.SetActive(false);
        bgLayerJetliner.SetActive(false);
        bgLayerPredator.SetActive(false);
        bgLayerConcorde.SetActive(false);
        bgLayerSpider.SetActive(false);
        bgLayerHelicopter.SetActive(false);
        bgLayerSpaceship.SetActive(false);
        bgLayerUfo.SetActive(false);
        bgLayerDrone.SetActive(false);
        bgLayerUSPlane.SetActive(false);
        bgLayerIronBot.SetActive(false);
        bgLayerArmyJet.SetActive(false);

        celebration.SetActive(false);

        // Names are compared as exact, case-sensitive strings, so "Spit Fire" and "Spitfire" are
        // different items.
        if (current.name == "Glider")
        {
            bgLayerGlider.SetActive(true);
        }
        else if (current.name == "Bell X")
        {
            bgLayerBellX.SetActive(true);
        }
        else if (current.name == "Falcon")
        {
            bgLayerFalcon.SetActive(true);
        }
        else if (current.name == "Spit Fire")
        {
            bgLayerSpitfire.SetActive(true);
        }
        else if (current.name == "Turbo Jet")
        {
            bgLayerTurbojet.SetActive(true);
        }
        else if (current.name == "Stealth")
        {
            bgLayerStealth.SetActive(true);
        }
        else if (current.name == "Lockheed")
        {
            bgLayerLockheed.SetActive(true);
        }
        else if (current.name == "F-35A")
        {
            bgLayerF35A.SetActive(true);
        }
        else if (current.name == "Propel Man")
        {
            bgLayerPropelMan.SetActive(true);
        }
        else if (current.name == "Jetliner")
        {
            bgLayerJetliner.SetActive(true);
        }
        else if (current.name == "Predator")
        {
            bgLayerPredator.SetActive(true);
        }
        else if (current.name == "Concorde II")
        {
            bgLayerConcorde.SetActive(true);
        }
        else if (current.name == "Spider")
        {
            bgLayerSpider.SetActive(true);
        }
        else if (current.name == "AH-64")
        {
            bgLayerHelicopter.SetActive(true);
        }
        else if (current.name == "Discovery")
        {
            bgLayerSpaceship.SetActive(true);
        }
        else if (current.name == "UFO")
        {
            bgLayerUfo.SetActive(true);
        }
        else if (current.name == "Drone")
        {
            bgLayerDrone.SetActive(true);
        }
        else if (current.name == "USA Jet")
        {
            bgLayerUSPlane.SetActive(true);
            celebration.SetActive(true);
        }
        else if (current.name == "Iron Bot")
        {
            bgLayerIronBot.SetActive(true);
        }
        else if (current.name == "Army Jet")
        {
            bgLayerArmyJet.SetActive(true);
        }
        else
        {
            // Any name not listed above, such as a newly added shop item, falls back to the Glider
            // background.
            bgLayerGlider.SetActive(true);
        }
    }
}
