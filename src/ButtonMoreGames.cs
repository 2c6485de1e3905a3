/*
 * Opens a store publisher search when the button is released.
 */
using UnityEngine;

public class ButtonMoreGames : MonoBehaviour {
	
	void OnTouchUp(){
		
		Application.OpenURL("market://search?q=pub:Sample Studio");
	}
}
