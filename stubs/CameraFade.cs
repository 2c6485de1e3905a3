// Stand-in for the screen fade script: a full-screen overlay's colour, stepped each frame; nothing
// is drawn.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public Color color;
	Color target;
	float fromAlpha, toAlpha, duration, delay, elapsed;
	System.Action onFinish;

	/// <summary>
	/// Fades from clear to the colour (isFadeIn) or from the colour to clear, over duration after
	/// delay, then calls onFinish.
	/// </summary>
	public static void StartAlphaFade(Color newColor, bool isFadeIn, float duration, float delay, System.Action onFinish = null)
	{
		CameraFade fade = FindObjectOfType<CameraFade>();
		if (fade == null)
			fade = new GameObject("CameraFade").AddComponent<CameraFade>();
		fade.target = newColor;
		fade.fromAlpha = isFadeIn ? 0 : newColor.a;
		fade.toAlpha = isFadeIn ? newColor.a : 0;
		fade.duration = duration;
		fade.delay = delay;
		fade.elapsed = 0;
		fade.onFinish = onFinish;
	}

	void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		elapsed += Time.deltaTime;
		color = target;
		color.a = Mathf.Lerp(fromAlpha, toAlpha, duration > 0 ? elapsed / duration : 1);
		if (elapsed >= duration && onFinish != null)
		{
			System.Action finished = onFinish;
			onFinish = null;
			finished();
		}
	}
}
