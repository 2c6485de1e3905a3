/*
 * Saves the chosen input control to PlayerPrefs and highlights the matching sprite.
 */
using UnityEngine;

public class ControlHandler : MonoBehaviour {
	public SpriteRenderer tilt;
	public SpriteRenderer touch;
	public SpriteRenderer swipe;
	/// <summary>
	/// Both colors default to white, so the highlight only shows once selectColor is changed.
	/// </summary>
	public Color selectColor = new Color(1,1,1);
	private Color noColor = new Color(1,1,1);


	
	// Use this for initialization
	void Start () {
		// Reapplies the saved choice at startup. An empty or unknown name is saved back but leaves
		// every color as it was.
		HandleControl(PlayerPrefs.GetString("inputControl"));
	}

	public void HandleControl(string controlName){
		PlayerPrefs.SetString("inputControl", controlName);

		switch(controlName){
			case "Gyros": 
			tilt.color = selectColor;
			touch.color = noColor;
			swipe.color = noColor;
			break;
		case "Touch":
			tilt.color = noColor;
			touch.color = selectColor;
			swipe.color = noColor;
			break;
		case "Swipe":
			tilt.color = noColor;
			touch.color = noColor;
			swipe.color = selectColor;
			break;

		}
	}
}
