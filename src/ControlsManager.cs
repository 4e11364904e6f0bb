using UnityEngine;

/// <summary>
/// Gamepad buttons, one pad per player: the start button escapes (pause, skip, back) and the B button
/// cancels (back).
/// </summary>
public class ControlsManager
{
	private const int ESCAPE_BUTTON = 7;
	private const int CANCEL_BUTTON = 1;

	private static ControlsManager instance;

	public static ControlsManager Instance {
		get {
			if (instance == null) {
				instance = new ControlsManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// The pad of the player: Joystick1Button0 on, Joystick2Button0 on, ...
	/// </summary>
	private KeyCode GetButton(int playerIndex, int button) {
		return (KeyCode)((int)KeyCode.Joystick1Button0 + playerIndex * 20 + button);
	}

	public bool GetEscapeButtonDown(int playerIndex = 0) {
		return Input.GetKeyDown(GetButton(playerIndex, ESCAPE_BUTTON));
	}

	public bool GetCancelButtonDown(int playerIndex = 0) {
		return Input.GetKeyDown(GetButton(playerIndex, CANCEL_BUTTON));
	}
}
