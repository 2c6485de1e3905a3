using UnityEngine;

/// <summary>
/// Scrolls the water texture by how far the boat has gone.
/// </summary>
public class UVScroller : MonoBehaviour {
	public float scrollSpeed = 0.1f;
	private Transform target;

	public void FindTarget () {
		target = GameObject.FindWithTag("Player").transform;
	}

	void Update () {
		if (target != null)
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0, target.position.z * scrollSpeed);
	}
}
