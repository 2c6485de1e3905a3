using UnityEngine;

public class SpeedShower : MonoBehaviour {
	private TextMesh txt;
	// Use this for initialization
	void Start () {
		txt = GetComponent<TextMesh>();

	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame from GameManager, with no rounding applied.
		txt.text =  GameManager.instance.currentSpeed.ToString();
	}
}
