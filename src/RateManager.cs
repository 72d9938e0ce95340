/*
 * Lets other scripts reach this component through the static instance, set in Awake, and call
 * rateGame to open the Android store link set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateManager : MonoBehaviour {

    public static RateManager instance;

    public string androidAppStoreUrl;
    public string iOSAppStoreUrl;

    void Awake()
    {
        instance = this;
    }

    public void rateGame()
    {
        Application.OpenURL(androidAppStoreUrl);
    }
}
