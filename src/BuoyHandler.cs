/*
 * Destroys this buoy's object when CleanUp is called.
 */
using UnityEngine;

public class BuoyHandler : MonoBehaviour {

	public void CleanUp () {
		Destroy(gameObject);
	}
}
