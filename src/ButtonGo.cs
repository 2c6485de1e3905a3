/*
 * Drives the boat-select button, which either buys the selected boat or starts a run, depending on
 * the state last given to SetState. OnTouchUp routes on that state. Buy spends coins, stores the
 * purchase in PlayerPrefs and refreshes the selection UI. StartGame copies the selected boat's
 * stats into GameManager, spawns the boat and swaps the selection screen for the level behind a
 * camera fade.
 */
using UnityEngine;

public class ButtonGo : MonoBehaviour {
	private SpriteRenderer image;
	public Sprite goButton;
	public Sprite buyButton;
	private string _state;
	public CameraFollow mainCamera;
	public UVScroller waterPlane;
	public StaticFollowZ waterPlaneSame;
	public ButtonBoost boostButton;
	public GameObject[] playerBoats;
	public SwipeSimpleSelect selectScript;
	private bool Unlocker;


	// Use this for initialization
	void Start () {
		
		image = gameObject.GetComponent<SpriteRenderer>();
		GameManager.instance.mainLevel.SetActive(false);
		GameManager.instance.mainCamera.enabled = false;

		// Any stored value of 1 or more counts as unlocked; Buy writes 2.
		Unlocker = PlayerPrefs.GetInt("Unlocker") >= 1;
	}

	void OnTouchUp() {
		// Any other state, including null before SetState is first called, starts the game.
		if(_state == "buy"){
		Buy ();
		}
		else
		StartGame();


	}

	void Buy(){
		if(GameManager.instance.totalCoins >= selectScript.GetStats().cost)
		{
			PlayerPrefs.SetInt("boatbought" + selectScript.GetSelect().ToString(), 1);
			GameManager.instance.totalCoins = GameManager.instance.totalCoins - selectScript.GetStats().cost;
			selectScript.totalCoins.text = GameManager.instance.totalCoins.ToString();
			selectScript.SetBars();
			selectScript.SetLock();

			// Purchases are counted only until unlocked, so the third counted purchase sets the
			// flag and shows the achievement once.
			if(!Unlocker){
			int boatCount = PlayerPrefs.GetInt("boatcount");
			boatCount++;
			PlayerPrefs.SetInt("boatcount", boatCount);
			
			if(boatCount >= 3){
					PlayerPrefs.SetInt ("Unlocker", 2);
					Unlocker = true;
					AchievementChecker.instance.Show();
			}
			}
		}
	}


	void StartGame(){
		if(!Application.isEditor)
			AdManager.HideBanner();
		CameraFade.StartAlphaFade(new Color(0,0,0,1), true, 1, 0, OnFadeInComplete);
		// Raw stats are scaled here, e.g. speed 2 becomes 26 and boost 3 becomes 24.
		GameManager.instance.speed = selectScript.GetStats().speed * 13;
		GameManager.instance.health = selectScript.GetStats().health;
		GameManager.instance.boost = selectScript.GetStats().boost * 8;
		Instantiate(playerBoats[selectScript.currentSelect], Vector3.zero, Quaternion.identity);
		GameManager.instance.currentBoat = selectScript.currentSelect;
		GameManager.instance.boatSelect.SetActive(false);
		GameManager.instance.mainCamera.enabled = true;
		GameManager.instance.mainLevel.SetActive(true);
		GameManager.instance.SearchPlayer();
		GameManager.instance.isdead = false;
		GameManager.instance.wheather.StartWheather();
		
	}

	void OnFadeInComplete() {
		CameraFade.StartAlphaFade(new Color(0,0,0,1), false, 1, 0);
	}
	public void SetState(string state){
		_state = state;
				// An unknown state is still stored but keeps the current sprite.
				switch (state){
		case "buy":
			image.sprite =  buyButton;
			break;
		case "go":
			image.sprite = goButton;
			break;
		}
	}
}
