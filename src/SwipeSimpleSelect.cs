/*
 * Boat selection carousel. Horizontal swipes of more than 80 pixels step currentSelect through
 * boats, and each frame this object eases its x toward the selected boat. Each step saves the
 * index under currentSelected, toggles the end arrows, and refreshes the lock, price, go/buy state
 * and stat bars. Bars combine each boat's StatBarInfo with GameManager's extras. A boat counts as
 * bought when its boatbought key is nonzero, and index 0 is always open.
 */
using UnityEngine;
using System.Collections;

public class SwipeSimpleSelect : MonoBehaviour
{
    Vector2 fp;   //First touch position
    Vector2 lp;   //Last touch position

    public GameObject[] boats;
    StatBarInfo[] info;
    public int currentSelect;

    public GameObject leftArrow;
    public GameObject rightArrow;

    public GameObject lockGUI;

    public ButtonGo goButton;

    public StatBar speedBar;
    public StatBar healthBar;
    public StatBar boostBar;

    public BoatNames boatName;

    public TextMesh totalCoins;
    public TextMesh boatCost;

    public GameObject boatCoin;

    void Start()
    {
        // The saved index must lie within boats; a missing key gives 0, the first boat.
        currentSelect = PlayerPrefs.GetInt("currentSelected");
        transform.localPosition = new Vector3(boats[currentSelect].transform.position.x, 2.65f, -10f);

        if (currentSelect == boats.Length - 1)
        {
            rightArrow.SetActive(false);
        }
        if (currentSelect == 0)
        {
            leftArrow.SetActive(false);
        }

        info = new StatBarInfo[boats.Length];
        for (int i = 0; i < info.Length; i++)
        {
            info[i] = boats[i].GetComponent<StatBarInfo>();
        }

        totalCoins.text = GameManager.instance.totalCoins.ToString();

        // Lock and bars are set 0.05 s after Start instead of inside it.
        StartCoroutine(WaitAndSet(0.05f));
    }

    IEnumerator WaitAndSet(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        SetLock();
        SetBars();
    }

    void Update()
    {
        // Every touch shares the same fp and lp fields, recording where it began and where it last
        // moved.
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                fp = touch.position;
                lp = touch.position;
            }
            if (touch.phase == TouchPhase.Moved)
            {
                lp = touch.position;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                // A finger moving left by more than 80 pixels steps right. For example, 500 to 400
                // gives 100 and calls MoveRight, while a shift of 80 or less does nothing.
                if (fp.x - lp.x > 80)
                {
                    MoveRight();
                }

                else if (fp.x - lp.x < -80)
                {
                    MoveLeft();
                }
            }
        }

        MoveCamera();
    }

    void MoveCamera()
    {
        // The lerp factor is deltaTime*10, about 0.17 at 60 fps, so the camera covers roughly a
        // sixth of the gap each frame toward 0.1 left of the boat; y and z stay fixed.
        transform.localPosition = new Vector3(Mathf.Lerp(transform.position.x, boats[currentSelect].transform.position.x - 0.1f, Time.deltaTime * 10f), 2.65f, -10f);
    }

    /// <summary>
    /// Boat 0 is always unlocked. Any other boat reads "boatbought" plus its index, such as
    /// boatbought2, and shows the lock, price and coin icon while that value is 0.
    /// </summary>
    public void SetLock()
    {
        if (currentSelect == 0)
        {
            lockGUI.SetActive(false);
            goButton.SetState("go");
            boatCost.text = string.Empty;
            boatCoin.SetActive(false);
        }
        else
        {
            int hasBought = PlayerPrefs.GetInt("boatbought" + currentSelect.ToString());

            lockGUI.SetActive(hasBought == 0);

            goButton.SetState(hasBought == 0 ? "buy" : "go");
            boatCost.text = hasBought == 0 ? info[currentSelect].cost.ToString() : string.Empty;
            boatCoin.SetActive(hasBought == 0);
        }
    }

    /// <summary>
    /// Each bar shows the boat's base stat with GameManager's extra as bonus segments, then the
    /// name and the coin total are updated.
    /// </summary>
    public void SetBars()
    {
        speedBar.SetStats(info[currentSelect].speed, GameManager.instance.speedExtra);
        healthBar.SetStats(info[currentSelect].health, GameManager.instance.healthExtra);
        boostBar.SetStats(info[currentSelect].boost, GameManager.instance.boostExtra);
        boatName.changeName(currentSelect);
        totalCoins.text = GameManager.instance.totalCoins.ToString();
    }

    public void MoveLeft()
    {
        if (currentSelect > 0)
        {
            currentSelect--;

            PlayerPrefs.SetInt("currentSelected", currentSelect);

            // Arrows change only at the ends: reaching 0 hides the left arrow, and leaving the
            // last boat (now at Length-2) shows the right arrow again.
            if (currentSelect == 0)
            {
                leftArrow.SetActive(false);
            }

            if (currentSelect == boats.Length - 2)
            {
                rightArrow.SetActive(true);
            }
            SetLock();
            SetBars();
        }
    }

    public void MoveRight()
    {
        if (currentSelect < boats.Length - 1)
        {
            currentSelect++;
            PlayerPrefs.SetInt("currentSelected", currentSelect);

            // Reaching the last index hides the right arrow; moving from 0 to 1 shows the left
            // arrow again.
            if (currentSelect == boats.Length - 1)
            {
                rightArrow.SetActive(false);
            }

            if (currentSelect == 1)
            {
                leftArrow.SetActive(true);
            }
            SetLock();
            SetBars();
        }
    }

    /// <summary>
    /// Stats of the current boat from the info array filled in Start.
    /// </summary>
    public StatBarInfo GetStats()
    {
        return info[currentSelect];
    }

    public int GetSelect()
    {
        return currentSelect;
    }
}
