/*
 * On touch release, tells the assigned smooth-move camera to show.
 */
using UnityEngine;

public class ShowCamera : MonoBehaviour
{
    public MoveSmoothBetween targetCamera;

    void OnTouchUp()
    {
        targetCamera.Show();
    }
}
