/*
 * Every frame, sets this object's local x from the character count of a text mesh, using a fixed x
 * for each length from 1 to 6 that moves left as the text grows.
 */
using UnityEngine;

public class TotalCoinPosition : MonoBehaviour
{
    public TextMesh textAlign;

    void Update()
    {
        Vector3 pos = transform.localPosition;

        switch(textAlign.text.Length)
        {
            // Empty text, or text longer than six characters, uses the same x as six characters.
            default:
            pos.x = 200.8145f;
            break;

            case 1:
            pos.x = 202.0723f;
            break;

            case 2:
            pos.x = 201.8417f;
            break;

            case 3:
            pos.x = 201.5813f;
            break;

            case 4:
            pos.x = 201.3421f;
            break;

            case 5:
            pos.x = 201.0411f;
            break;

            case 6:
            pos.x = 200.8145f;
            break;
        }
        transform.localPosition = pos;
    }
}
