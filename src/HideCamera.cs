/*
 * On touch release, tells the assigned smooth-move camera to hide.
 */
using UnityEngine;

public class HideCamera : MonoBehaviour
{
    public MoveSmoothBetween targetCamera;

    void OnTouchUp()
    {
        targetCamera.Hide();
    }
}
