/*
 * Shows the name at a given index in this object's TextMesh.
 */
using UnityEngine;

public class BoatNames : MonoBehaviour {
	public string[] names;

	public void changeName (int index) {
		GetComponent<TextMesh>().text = names[index];
	}
}
