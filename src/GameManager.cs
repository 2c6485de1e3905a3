/*
 * Holds central scene state behind a lazily found singleton: base and extra stats, score, coin
 * counts, and references to cameras, followers and dead-screen UI. The extra bonuses, input choice
 * and coin total are written to PlayerPrefs on every assignment. UpdateDead closes a run once,
 * banking that run's multiplied coins into the saved total. SearchPlayer re-targets the camera,
 * water and boost button shortly after it is called.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
    private static GameManager _instance;
    public static GameManager instance
    {
        get
        {
            // Finds the instance on first use and caches it; FindObjectOfType returns null when
            // the scene has none.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }

    [HideInInspector]
    public float accelerationSpeed = 50f;

    private string _inputControl = "Gyros";
    [HideInInspector]
    public string inputControl
    {
        get
        {
            return _inputControl;
        }
        set
        {
            _inputControl = value;
            PlayerPrefs.SetString("inputControl", value);
        }
    }

    /// <summary>
    /// The setters write to PlayerPrefs straight away. Awake keeps the defaults until one is saved.
    /// </summary>
    private int _speedExtra = 3;
    [HideInInspector]
    public int speedExtra
    {
        get
        {
            return _speedExtra;
        }
        set
        {
            _speedExtra = value;
            PlayerPrefs.SetInt("speedExtra", value);
        }
    }

    private int _healthExtra = 0;
    [HideInInspector]
    public int healthExtra
    {
        get
        {
            return _healthExtra;
        }
        set
        {
            _healthExtra = value;
            PlayerPrefs.SetInt("healthExtra", value);
        }
    }

    private int _boostExtra = 2;
    [HideInInspector]
    public int boostExtra
    {
        get
        {
            return _boostExtra;
        }
        set
        {
            _boostExtra = value;
            PlayerPrefs.SetInt("boostExtra", value);
        }
    }

    [HideInInspector]
    public float speed = 50f;
    [HideInInspector]
    public int currentSpeed;
    /// <summary>
    /// Base hit points; RetryButton sets currentHP to health plus healthExtra.
    /// </summary>
    [HideInInspector]
    public float health = 3;
    [HideInInspector]
    public float currentHP;
    [HideInInspector]
    public float boost = 4;

    public GameObject boatSelect;
    public GameObject mainLevel;
    public Camera mainCamera;

    [HideInInspector]
    public float currentScore;

    /// <summary>
    /// A value of -1 marks the total as not yet read; the getter then loads it from PlayerPrefs
    /// once and serves the cached value after that.
    /// </summary>
    private int totalCoinsHolder = -1;
    [HideInInspector]
    public int totalCoins
    {
        get
        {
            if (totalCoinsHolder == -1)
            {
                totalCoinsHolder = PlayerPrefs.GetInt("totalCoins");
            }
            return totalCoinsHolder;
        }
        // Every assignment, including the += in UpdateDead, saves the total immediately.
        set
        {
            totalCoinsHolder = value;
            PlayerPrefs.SetInt("totalCoins", value);
        }
    }
    [HideInInspector]
    public int currentCoins;
    /// <summary>
    /// Set to 1 or 2 by ExtrasManager; UpdateDead multiplies a run's coins by it.
    /// </summary>
    [HideInInspector]
    public int coinMultiplier = 1;

    [HideInInspector]
    public bool coinMagnet;

    public int currentBoat;

    public MoveSmoothBetween deadCamera;
    public TextMesh deadScore;
    public TextMesh deadCoins;
    public TextMesh deadTotalCoins;
    public GameObject submitButton;
    public TextMesh coinsTotalText;

    [HideInInspector]
    public float playerPosZ;
    public SwipeSimpleSelect selectSwipe;
    public CameraFollow mainCameraFollow;
    public UVScroller waterPlane;
    public StaticFollowZ waterPlaneSame;
    public ButtonBoost boostButton;
    public GameObject jumpBonus;

    public WheatherHandler wheather;

    public bool isdead;

    void Awake()
    {
        // A missing control loads as empty; missing stats keep the field defaults of 3 and 2.
        inputControl = PlayerPrefs.GetString("inputControl");

        // These assignments go through the setters, so each loaded value is written straight back
        // to PlayerPrefs. healthExtra has no explicit fallback, so a missing key gives 0.
        speedExtra = PlayerPrefs.GetInt("speedExtra", _speedExtra);
        healthExtra = PlayerPrefs.GetInt("healthExtra");
        boostExtra = PlayerPrefs.GetInt("boostExtra", _boostExtra);
    }

    /// <summary>
    /// An empty control choice is only logged here. Game music starts, the jump bonus object is
    /// hidden and the banner ad is shown.
    /// </summary>
    void Start()
    {
        if (inputControl == string.Empty)
        {
            Debug.Log("Player has to choose a control methode");
        }
        SoundManager.instance.PlayMusic("GameMusic", true);
        jumpBonus.SetActive(false);
        AdManager.ShowBanner();
    }

    /// <summary>
    /// The isdead guard makes repeated calls during one death bank the coins only once. For
    /// example, 30 coins at multiplier 2 display as 60 and add 60 to the total. RetryButton clears
    /// the flag when a new run starts.
    /// </summary>
    public void UpdateDead()
    {
        if (!isdead)
        {
            deadScore.text = Mathf.Floor(currentScore).ToString();
            deadCoins.text = Mathf.Floor(currentCoins * coinMultiplier).ToString();
            totalCoins += currentCoins * coinMultiplier;
            coinsTotalText.text = totalCoins.ToString();
            deadTotalCoins.text = Mathf.Floor(totalCoins).ToString();
            submitButton.SetActive(true);
            AchievementChecker.instance.Check();
            Debug.Log("UpdateDead");
            // A floored score above 2000 reports a completed mission through the external binding.
            if (Mathf.Floor(currentScore) > 2000f)
            {
                GiftizBinding.missionComplete();
            }
            TrackManager.instance.Reset();
            isdead = true;
            AdManager.ShowBanner();
        }
    }

    /// <summary>
    /// Refreshes the boat-select stat bars and lock state after extras or coins change.
    /// </summary>
    public void UpdateStats()
    {
        selectSwipe.SetBars();
        selectSwipe.SetLock();
    }

    public void SearchPlayer()
    {
        StartCoroutine(Search());
    }

    /// <summary>
    /// Runs the target lookups 0.1 s after SearchPlayer is called rather than at once.
    /// </summary>
    IEnumerator Search()
    {
        yield return new WaitForSeconds(0.1f);

        mainCameraFollow.FindTarget();
        waterPlane.FindTarget();
        waterPlaneSame.FindTarget();

        boostButton.FindTarget();
    }
}
