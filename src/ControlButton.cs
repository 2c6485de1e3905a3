/*
 * Passes its inspector-set buttonName to the ControlHandler when released.
 */
using UnityEngine;

public class ControlButton : MonoBehaviour {
	public ControlHandler handler;
	public string buttonName;
	// Use this for initialization
	void Start () {
	
	}

	void OnTouchUp (){

		
		handler.HandleControl(buttonName);
	}
	
}
