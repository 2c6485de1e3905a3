using UnityEngine;

/// <summary>
/// Keeps the boat at the water line unless it is on a ramp.
/// </summary>
public class Floater : MonoBehaviour {
	public bool onRamp;
	public float waterLevel;

	void Update () {
		if (!onRamp) {
			Vector3 pos = transform.position;
			pos.y = waterLevel;
			transform.position = pos;
		}
	}
}
