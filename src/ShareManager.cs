/*
 * Starts a native screenshot share with a message chosen by the calling screen. Awake sets a
 * static instance, so other scripts can call it without holding a reference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class ShareManager : MonoBehaviour
{

    public string shareMessageMainMenu;
    public string shareMessageGameOver;

    public static ShareManager instance;

    void Awake()
    {

        instance = this;

    }

    public void share(string menu, int score)
    {
        // Any menu value other than "menu" or "gameover" shares nothing.
        if(menu == "menu")
        {
            StartCoroutine( NativeShare.ShareScreenshotWithText(shareMessageMainMenu) );
        }else if(menu == "gameover")
        {
            // With a score of 120, the text is shareMessageGameOver, then "120! ", then
            // shareMessageMainMenu.
            StartCoroutine( NativeShare.ShareScreenshotWithText(shareMessageGameOver + score.ToString() + "! " + shareMessageMainMenu) );
        }
    }

    
}
