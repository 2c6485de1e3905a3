using UnityEngine;

/// <summary>
/// Keeps the camera at the distance along z it had from the boat when the boat was found.
/// </summary>
public class CameraFollow : MonoBehaviour {
	private Transform target;
	private float offset;

	public void FindTarget () {
		target = GameObject.FindWithTag("Player").transform;
		offset = transform.position.z - target.position.z;
	}

	void LateUpdate () {
		if (target != null) {
			Vector3 pos = transform.position;
			pos.z = target.position.z + offset;
			transform.position = pos;
		}
	}
}
