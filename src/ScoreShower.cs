using UnityEngine;

public class ScoreShower : MonoBehaviour {
	private TextMesh txt;
	// Use this for initialization
	void Start () {
		txt = GetComponent<TextMesh>();

	}
	
	// Update is called once per frame
	void Update () {
		// Floored, so a score of 12.9 shows as 12.
		txt.text =  Mathf.FloorToInt(GameManager.instance.currentScore).ToString();
	}
}
