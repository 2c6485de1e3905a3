using UnityEngine;

public class WheatherHandler : MonoBehaviour {
	public GameObject[] wheathers;

	/// <summary>
	/// Turns on one weather picked at random and the others off.
	/// </summary>
	public void StartWheather () {
		int pick = Random.Range(0, wheathers.Length);
		for (int i = 0; i < wheathers.Length; i++)
			wheathers[i].SetActive(i == pick);
	}
}
