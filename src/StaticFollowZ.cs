using UnityEngine;

/// <summary>
/// Keeps its own x and y and follows the boat along z.
/// </summary>
public class StaticFollowZ : MonoBehaviour {
	private Transform target;

	public void FindTarget () {
		target = GameObject.FindWithTag("Player").transform;
	}

	void Update () {
		if (target != null) {
			Vector3 pos = transform.position;
			pos.z = target.position.z;
			transform.position = pos;
		}
	}
}
