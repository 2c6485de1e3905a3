using UnityEngine;

/// <summary>
/// Adds GameManager.instance.boost to the boat's forward speed on each touch.
/// </summary>
public class ButtonBoost : MonoBehaviour {
	private Transform target;

	public void FindTarget () {
		target = GameObject.FindWithTag("Player").transform;
	}

	void OnTouchUp () {
		target.GetComponent<Rigidbody>().velocity += new Vector3(0, 0, GameManager.instance.boost);
	}
}
