// Stand-in for the in-game log viewer: keeps what is logged through Debug and draws the latest
// lines as GUI labels.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public int shown = 5;
	List<string> messages = new List<string>();

	void Awake()
	{
		Application.logMessageReceived += Keep;
	}

	// A viewer destroyed with its scene stops listening, so reloads don't pile up listeners.
	void Keep(string condition, string stackTrace, LogType type)
	{
		if (this == null)
			Application.logMessageReceived -= Keep;
		else
			messages.Add(type + ": " + condition);
	}

	public void OnGUIDraw()
	{
		int first = System.Math.Max(0, messages.Count - shown);
		for (int i = first; i < messages.Count; i++)
			GUI.Label(new Rect(0, (i - first) * 20, 800, 20), messages[i]);
	}
}
