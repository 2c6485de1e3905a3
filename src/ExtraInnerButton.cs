/*
 * One accessory tile; a touch release asks its manager to select the extra whose key it holds.
 */
using UnityEngine;

public class ExtraInnerButton : MonoBehaviour
{
    [HideInInspector]
    public ExtrasManager manager;
    [HideInInspector]
    public string key;

    void OnTouchUp()
    {
        manager.Select(key);
    }
}
