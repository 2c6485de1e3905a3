/*
 * Disables presses on the TouchController, waits a memory-dependent delay, then re-enables presses
 * and destroys its object.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour
{
	public TouchController selectGuiCamera;

	// Use this for initialization
	void Start ()
	{
		selectGuiCamera.canPress = false;

		int mem = SystemInfo.systemMemorySize;

		float waitTime;
		// E.g. 1000 MB falls in the second branch: 2 seconds.
		if (mem < 750)
		{
		 	waitTime = 4;
		}
		else if (mem < 1250)
		{
		 	waitTime = 2;
		}
		else
		{
		 	waitTime = 1;
		}

		StartCoroutine(WaitAndDestroy(waitTime));
	}

	IEnumerator WaitAndDestroy (float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		selectGuiCamera.canPress = true;
		Destroy (gameObject);
	}
}
