/*
 * Builds and runs the accessory shop within this sprite's bounds. Start lays out up to twelve icon
 * tiles in a 3-by-4 grid, adds a description sprite, restores the saved equipped extra and then
 * loads the bought flags from PlayerPrefs. Tiles call Select, which recolours the grid and sets
 * the shared static CURRENTSELECT. The buy button then calls BuyPressed, which buys or equips that
 * index. Purchases are saved per keyName and the equipped index under "currentSelect", and
 * equipping copies the extra's bonuses into GameManager.
 */
using UnityEngine;

public class ExtrasManager : MonoBehaviour
{
    public string touchLayer;
    public ExtraBuyButton buyButton;
    public Extra[] extras;

    SpriteRenderer render;
    Vector3 size;
    Vector3 tileSize;

    SpriteRenderer descr;
    public SpriteRenderer smallImage;

    System.Collections.Generic.List<SpriteRenderer> images = new System.Collections.Generic.List<SpriteRenderer>();
    /// <summary>
    /// Index of the equipped extra; -1 means none, which no tile index can match in
    /// ColorAccessories.
    /// </summary>
    int currentExtra = -1;

    /// <summary>
    /// Tint for a selected tile not yet bought; selectedBought tints a selected tile that is
    /// already owned.
    /// </summary>
    Color buyColor = new Color(0.153f, 0.792f, 0.137f);
    Color selectedBought = new Color(1f, 0.954f, 0.419f);

    /// <summary>
    /// Static, so ExtraButton and this manager share one selected index; Select, BuyPressed, Equip
    /// and Buy all work on it.
    /// </summary>
    public static int CURRENTSELECT = 0;

    void Start()
    {
        // Only logs the count; Start carries on with the layout regardless.
        if (extras.Length > 9)
        {
            Debug.LogError("ExtrasManager: The max amount of accessories is 9. There are currently " + extras.Length + " accessories added");
        }

        render = GetComponent<SpriteRenderer>();
        size = render.bounds.size;
        // Tiles are square, a quarter of the sprite's height: a sprite 8 units tall gives 2-unit
        // tiles.
        tileSize = new Vector3(size.y / 4f, size.y / 4f, 0f);

        // Order matters here. CreateVisuals fills images before GetCurrent's Select indexes into
        // it, and CreateInfo creates descr before Select sets its sprite.
        CreateVisuals(3, 4);
        CreateInfo();
        GetCurrent();
        // Runs last, so its ColorAccessories pass replaces the colours that GetCurrent's Select
        // applied.
        LoadBought();
    }

    void GetCurrent()
    {
        // The small preview of the equipped icon stays hidden unless a saved equip is restored
        // below.
        smallImage.gameObject.SetActive(false);
        // Equipped state is restored only once something has been bought and equipped. The saved
        // index must be a valid extras index.
        if (PlayerPrefs.GetInt("hasOnceBought") == 1 && PlayerPrefs.HasKey("currentSelect"))
        {
            CURRENTSELECT = PlayerPrefs.GetInt("currentSelect");
            currentExtra = CURRENTSELECT;
            // Select runs here before LoadBought reads the bought flags, so it sees them all as
            // false.
            Select(extras[CURRENTSELECT].keyName);
            smallImage.sprite = extras[CURRENTSELECT].icon;
            smallImage.gameObject.SetActive(true);
            UpdateStats();
        }
    }

    void CreateInfo()
    {
        // Adds a description sprite as a child on the manager's layer, scaled up slightly and
        // placed size.y/3.5 below centre at local z -1.
        GameObject go = new GameObject("Description");
        descr = go.AddComponent<SpriteRenderer>();
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1.03f, 1.03f, 1.03f);
        go.layer = gameObject.layer;
        go.transform.localPosition = new Vector3(0, 0 - size.y / 3.5f, -1f);
    }

    /// <summary>
    /// Places one tile per extra, row by row. Each tile gets the extra's icon, an ExtraInnerButton
    /// keyed by keyName and a BoxCollider, and sits on the touch layer. The method returns once
    /// every extra is placed, so later rows can be partial or empty.
    /// </summary>
    void CreateVisuals(int rowWidth, int rowHeight)
    {
        float width = tileSize.x;
        // xPos starts two tile widths left of centre and gains one width before each tile, so the
        // columns sit at -1, 0 and +1 tile widths.
        float xPos = 0 - tileSize.x - width;
        float height = tileSize.y;

        // yPos starts height/1.5 above the top edge and drops one tile height per row. With size.y
        // 8 and tiles of 2, the rows sit at about 3.33, 1.33, -0.67 and -2.67.
        float yPos = size.y / 2f + height / 1.5f;
        int extraPos = 0;
        for (int j = 0; j < rowHeight; j++)
        {
            yPos -= height;
            for (int i = 0; i < rowWidth; i++)
            {
                if (extraPos > extras.Length - 1)
                {
                    return;
                }

                xPos += width;
                GameObject go = new GameObject(extras[extraPos].keyName);
                SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
                sprite.sprite = extras[extraPos].icon;
                // Tiles are added in extras order, so images[i] is the tile of extras[i].
                images.Add(sprite);
                ExtraInnerButton btn = go.AddComponent<ExtraInnerButton>();
                btn.manager = this;
                btn.key = extras[extraPos].keyName;
                go.AddComponent<BoxCollider>();
                
                go.transform.parent = transform;
                go.transform.localPosition = new Vector3(xPos, yPos, -1f);
                go.layer = LayerMask.NameToLayer(touchLayer);

                extraPos++;
            }

            // Resets the column start for the next row.
            xPos = 0 - tileSize.x - width;
        }
    }

    /// <summary>
    /// An extra counts as bought when its keyName holds 1 or more in PlayerPrefs; a missing key
    /// reads as 0.
    /// </summary>
    void LoadBought()
    {
        for (int i = 0; i < extras.Length; i++)
        {
            extras[i].bought = PlayerPrefs.GetInt(extras[i].keyName) >= 1;
        }
        ColorAccessories();
    }

    /// <summary>
    /// Bought tiles turn white and unbought tiles grey, and the equipped tile is overridden to
    /// yellow.
    /// </summary>
    void ColorAccessories()
    {
        for (int i = 0; i < images.Count; i++)
        {
            images[i].color = extras[i].bought ? Color.white : Color.grey;

            if (i == currentExtra)
            {
                images[i].color = Color.yellow;
            }
        }
    }

    /// <summary>
    /// Resets all tile colours, then highlights the tile whose keyName matches, shows its
    /// description and stores its index in CURRENTSELECT. The buy button is hidden for the equipped
    /// extra, offers equip for an owned one and offers buy otherwise. A key that matches nothing
    /// changes only the colours.
    /// </summary>
    public void Select(string key)
    {
        ColorAccessories();
        for (int i = 0; i < extras.Length; i++)
        {
            if (extras[i].keyName == key)
            {
                images[i].color = extras[i].bought ? selectedBought : buyColor;
                descr.sprite = extras[i].description;
                CURRENTSELECT = i;

                if (CURRENTSELECT == currentExtra)
                {
                    buyButton.gameObject.SetActive(false);
                    images[i].color = Color.yellow;
                }
                else if (extras[i].bought)
                {
                    buyButton.gameObject.SetActive(true);
                    buyButton.SetImage("equipe");
                }
                else
                {
                    buyButton.gameObject.SetActive(true);
                    buyButton.SetImage("buy");
                }
                // Only the first extra with a matching keyName is selected.
                break;
            }
        }
    }

    /// <summary>
    /// Acts on whatever CURRENTSELECT holds at the time, and ExtraButton can set that value too.
    /// </summary>
    public void BuyPressed()
    {
        if (extras[CURRENTSELECT].bought)
        {
            Equip();
        }
        else
        {
            Buy();
        }
    }

    /// <summary>
    /// Makes the selected extra the equipped one, saves its index, shows its icon in the small
    /// preview and pushes its bonuses to GameManager. The buy button is hidden because the equipped
    /// extra needs no action.
    /// </summary>
    void Equip()
    {
        currentExtra = CURRENTSELECT;
        ColorAccessories();
        buyButton.gameObject.SetActive(false);
        PlayerPrefs.SetInt("currentSelect", CURRENTSELECT);
        smallImage.gameObject.SetActive(true);
        smallImage.sprite = extras[CURRENTSELECT].icon;
        UpdateStats();
    }

    /// <summary>
    /// Requires currentExtra to be a valid index. coinMulti becomes a multiplier of 2, otherwise 1,
    /// and the final call refreshes the boat-select bars.
    /// </summary>
    void UpdateStats()
    {
        GameManager.instance.coinMagnet = extras[currentExtra].coinMagnet;
        GameManager.instance.coinMultiplier = extras[currentExtra].coinMulti ? 2 : 1;
        GameManager.instance.boostExtra = extras[currentExtra].extraBoost;
        GameManager.instance.healthExtra = extras[currentExtra].extraHealth;
        GameManager.instance.speedExtra = extras[currentExtra].extraSpeed;
        GameManager.instance.UpdateStats();
    }

    /// <summary>
    /// Spends the cost only when the balance covers it; for example, 150 coins buy a 100-cost extra
    /// and leave 50, while a short balance does nothing. The purchase is saved under keyName, and
    /// hasOnceBought lets GetCurrent restore equips on later loads. The extra is not equipped here;
    /// the button only switches to its equip art.
    /// </summary>
    void Buy()
    {
        if (GameManager.instance.totalCoins >= extras[CURRENTSELECT].cost)
        {
            GameManager.instance.totalCoins -= extras[CURRENTSELECT].cost;
            extras[CURRENTSELECT].bought = true;
            PlayerPrefs.SetInt(extras[CURRENTSELECT].keyName, 1);
            PlayerPrefs.SetInt("hasOnceBought", 1);
            buyButton.SetImage("equip");
            GameManager.instance.UpdateStats();
        }
    }
}
