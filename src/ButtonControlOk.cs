using UnityEngine;

/// <summary>
/// The control picker's OK button: moves the picker back and, after Start was pressed, loads the
/// game.
/// </summary>
public class ButtonControlOk : MonoBehaviour {
	public bool play;
	public MoveSmoothBetween controlCamera;

	void OnTouchUp () {
		controlCamera.Hide();
		if (play)
			Application.LoadLevel("Game");
	}
}
