/*
 * Leaves the dead screen for boat selection: it starts a fade to black, clears the level, shows
 * the boat-select objects, disables the main camera and level, and destroys the player. When the
 * fade-in completes, OnFadeInComplete fades back to clear over 0.3 s.
 */
using UnityEngine;

public class SelectButton : MonoBehaviour
{
    public MoveSmoothBetween deadCamera;
    public RetryButton retry;
    void OnTouchUp()
    {
        CameraFade.StartAlphaFade(new Color(0f, 0f, 0f, 1), true, 0.3f, 0f, OnFadeInComplete);

        deadCamera.Hide();
        retry.ResetLevel();

        GameManager.instance.boatSelect.SetActive(true);
        GameManager.instance.mainCamera.enabled = false;
        GameManager.instance.mainLevel.SetActive(false);
        Destroy(GameObject.FindWithTag("Player"));
    }

    void OnFadeInComplete()
    {
        CameraFade.StartAlphaFade(new Color(0f, 0f, 0f, 0f), false, 0.3f, 0f);
    }
}
