/*
 * Eases local position each frame toward position1 (home) or position2; Move, Hide and Show pick
 * the target and, after 0.05 s, set canPress to home.
 */
using UnityEngine;
using System.Collections;

public class MoveSmoothBetween : MonoBehaviour
{
	public Vector3 position1;
	public Vector3 position2;
	public TouchController guiCamera;
	private bool home = true;

	void Update ()
	{
		// Closes 5*deltaTime of the remaining gap per frame, about 8% at 60 fps, so motion slows
		// near the target.
		transform.localPosition = Vector3.Lerp (transform.localPosition, home ? position1 : position2, 5 * Time.deltaTime);
	}

	public void Move ()
	{
		home = !home;
		if (guiCamera != null)
			StartCoroutine (WaitAndSet (0.05f, home));
	}

	public void Hide ()
	{
		home = true;
		if (guiCamera != null)
			StartCoroutine (WaitAndSet (0.05f, true));
	}

	public void Show ()
	{
		home = false;
		if (guiCamera != null)
			StartCoroutine (WaitAndSet (0.05f, false));
	}

	IEnumerator WaitAndSet (float waitTime, bool value)
	{
		yield return new WaitForSeconds (waitTime);
		guiCamera.canPress = value;
	}
}
