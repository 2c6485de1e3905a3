/*
 * Forwards every OnGUI call to the Reporter cached in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
	Reporter reporter;

	private void Awake () {
		reporter = gameObject.GetComponent<Reporter>();
	}
	private void OnGUI () {
		reporter.OnGUIDraw();
	}
}
