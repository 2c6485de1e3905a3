/*
 * Copies on-screen keyboard input into a text mesh in upper case, but only while the keyboard is
 * active and the text is 8 characters or fewer.
 */
using UnityEngine;

public class ChangeName : MonoBehaviour
{
    public TextMesh innerText;
    TouchScreenKeyboard keyboard;

    void OnTouchUp()
    {
        keyboard = TouchScreenKeyboard.Open(string.Empty);
    }

    void Update()
    {
        if (keyboard != null && keyboard.active)
        {
            if (keyboard.text.Length <= 8)
            {
                innerText.text = keyboard.text.ToUpper();
            }
        }
    }
}
