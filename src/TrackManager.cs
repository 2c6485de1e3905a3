using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays track pieces end to end along z, reusing pooled pieces before making new ones.
/// </summary>
public class TrackManager : MonoBehaviour {
	public static TrackManager instance;
	public GameObject trackPiece;
	public float pieceLength = 20f;
	private float nextZ;
	private List<GameObject> pool = new List<GameObject>();

	void Awake () {
		instance = this;
	}

	public void LayTrack (float z) {
		while (nextZ < z) {
			Vector3 pos = new Vector3(0, 0, nextZ);
			if (pool.Count > 0) {
				pool[0].transform.position = pos;
				pool[0].SetActive(true);
				pool.RemoveAt(0);
			}
			else
				Instantiate(trackPiece, pos, Quaternion.identity);
			nextZ += pieceLength;
		}
	}

	public void PoolTrack (GameObject piece) {
		piece.SetActive(false);
		pool.Add(piece);
	}

	/// <summary>
	/// The next run's track starts at the origin again.
	/// </summary>
	public void Reset () {
		nextZ = 0;
	}
}
