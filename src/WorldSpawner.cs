using UnityEngine;

/// <summary>
/// On the player boat: keeps the track laid ahead of the boat and drops buoys along it, in one of
/// three lanes. Nothing is laid while the player is dead.
/// </summary>
public class WorldSpawner : MonoBehaviour {
	public GameObject buoy;
	public float viewDistance = 100f;
	public float buoySpacing = 30f;
	private float lastBuoyZ;

	void Update () {
		if (GameManager.instance.isdead)
			return;
		float ahead = transform.position.z + viewDistance;
		TrackManager.instance.LayTrack(ahead);
		while (lastBuoyZ + buoySpacing < ahead) {
			lastBuoyZ += buoySpacing;
			Instantiate(buoy, new Vector3(Random.Range(-1, 2) * 2f, 0, lastBuoyZ), Quaternion.identity);
		}
	}

	public void Reset () {
		lastBuoyZ = 0;
	}
}
