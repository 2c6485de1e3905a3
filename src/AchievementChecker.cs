using UnityEngine;
using System.Collections;

/// <summary>
/// Each key is a PlayerPrefs flag: 2 when just earned, 1 once the popup has shown it.
/// </summary>
public class AchievementChecker : MonoBehaviour {
	public static AchievementChecker instance;
	public string[] keys;
	public GameObject popup;
	public float showTime = 2f;

	void Awake () {
		instance = this;
	}

	public void Show () {
		foreach (string key in keys) {
			if (PlayerPrefs.GetInt(key) == 2)
				PlayerPrefs.SetInt(key, 1);
		}
		popup.SetActive(true);
		StartCoroutine(WaitAndHide());
	}

	/// <summary>
	/// Shows the popup when a flag was earned and not shown yet.
	/// </summary>
	public void Check () {
		foreach (string key in keys) {
			if (PlayerPrefs.GetInt(key) == 2) {
				Show();
				return;
			}
		}
	}

	IEnumerator WaitAndHide () {
		yield return new WaitForSeconds(showTime);
		popup.SetActive(false);
	}
}
