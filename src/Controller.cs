/*
 * Shows or hides the on-screen stick control each frame, based on the game state and the chosen
 * controller setting. It is hidden outside gameplay or when controllerIndex is 1. During gameplay
 * with index 0, the isOn flag decides.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour 
{
    public GameObject MainController;
    public static Controller instance;
    public Transform center;
    public Transform stick;
    /// <summary>
    /// Lets other code hide the stick during gameplay without changing the controller setting.
    /// </summary>
    public bool isOn = true;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // With any other controllerIndex during gameplay, neither branch runs and the control
        // keeps its current active state.
        if (GameManager.instance.gameState != GameManager.GameState.game || Settings.instance.controllerIndex == 1)
        {
            MainController.SetActive(false);
        }
        else if (GameManager.instance.gameState == GameManager.GameState.game && Settings.instance.controllerIndex == 0)
        {
            if(isOn)
            {
                MainController.SetActive(true);
            }
            else
            {
                MainController.SetActive(false);
            }
        }
    }
}
