/*
 * On touch release, hides the banner ad and loads the scene named Main.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour
{
    void OnTouchUp()
    {
        AdManager.HideBanner();
        Application.LoadLevel("Main");
    }
}
