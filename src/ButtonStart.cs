/*
 * On release, shows the control-choice screen if no input control was ever saved, otherwise loads
 * the "Game" scene.
 */
using UnityEngine;

public class ButtonStart : MonoBehaviour {

	public MoveSmoothBetween controlCamera;
	public ButtonControlOk okButton;
	public GameObject loadCamera;
	// Use this for initialization
	void Start () {
		loadCamera.SetActive(false);
		AdManager.ShowInterstitialAd();
	}

	void OnTouchUp(){
		// An empty saved value means first launch.
		if(PlayerPrefs.GetString("inputControl") == string.Empty)
		{
			controlCamera.Move();
			okButton.play = true;
		}
		else
		{
			Application.LoadLevel("Game");
			loadCamera.SetActive(true);
		}

	}
}
