using UnityEngine;

/// <summary>
/// Sits on each GUI camera. While canPress is set, a touch that ends over a collider seen by this
/// camera sends OnTouchUp to that object.
/// </summary>
public class TouchController : MonoBehaviour {
	public bool canPress = true;
	private Camera cam;

	void Start () {
		cam = GetComponent<Camera>();
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			RaycastHit hit;
			if (canPress && touch.phase == TouchPhase.Ended && Physics.Raycast(cam.ScreenPointToRay(touch.position), out hit))
				hit.collider.gameObject.SendMessage("OnTouchUp");
		}
	}
}
