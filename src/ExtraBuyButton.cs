/*
 * A touch release on this shop action button forwards to the manager's buy handler, and SetImage
 * switches its sprite between buy and equip art.
 */
using UnityEngine;

public class ExtraBuyButton : MonoBehaviour
{
    public ExtrasManager manager;
    public Sprite buyImage;
    public Sprite equipeImage;
    public SpriteRenderer image;

    void Start()
    {
        image = GetComponent<SpriteRenderer>();
    }

    void OnTouchUp()
    {
        manager.BuyPressed();
    }

    public void SetImage(string kind)
    {
        // Looks the renderer up here in case SetImage runs before Start.
        if (image == null)
        {
            image = GetComponent<SpriteRenderer>();
        }

        // Any kind other than exactly "buy" shows the equip sprite, so "equip" and "equipe" both
        // give it.
        image.sprite = kind == "buy" ? buyImage : equipeImage;
    }
}
