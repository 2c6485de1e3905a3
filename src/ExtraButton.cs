/*
 * On touch release, shows the accessories camera and copies this button's index into the shared
 * selected index.
 */
using UnityEngine;

public class ExtraButton : MonoBehaviour
{
    public MoveSmoothBetween accesoiresCamera;
    public int currentSelect = 1;

    void OnTouchUp()
    {
        accesoiresCamera.Show();
        ExtrasManager.CURRENTSELECT = currentSelect;
    }
}
