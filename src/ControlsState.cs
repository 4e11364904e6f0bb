/*
 * Keeps the key bindings for seven actions, three keys each, in one instance made on first use.
 * The constructor overwrites each default slot with its value from PlayerPrefs, and
 * SaveControlsData writes every slot back. Each slot's PlayerPrefs key is the action name, then
 * "KeyCode", then the slot index, so the order of the keys in each array is part of the stored
 * data.
 */
using UnityEngine;

/// <summary>
/// Key bindings for keyboards and gamepads, kept in PlayerPrefs: three keys for each action.
/// </summary>
public class ControlsState
{
	/// <summary>
	/// Load and Save read slots 0 to 2, so every binding array needs at least this many slots.
	/// </summary>
	private const int KEY_COUNT = 3;

	private static ControlsState instance;

	/// <summary>
	/// These are the fallbacks for slots with no stored value, and KeyCode.None marks an empty
	/// slot.
	/// </summary>
	public KeyCode[] moveUpKeyCode = { KeyCode.UpArrow, KeyCode.W, KeyCode.None };
	public KeyCode[] moveRightKeyCode = { KeyCode.RightArrow, KeyCode.D, KeyCode.None };
	public KeyCode[] moveDownKeyCode = { KeyCode.DownArrow, KeyCode.S, KeyCode.None };
	public KeyCode[] moveLeftKeyCode = { KeyCode.LeftArrow, KeyCode.A, KeyCode.None };
	public KeyCode[] plantsportationKeyCode = { KeyCode.Space, KeyCode.J, KeyCode.JoystickButton0 };
	public KeyCode[] plantsportationCancelKeyCode = { KeyCode.Backspace, KeyCode.K, KeyCode.JoystickButton1 };
	public KeyCode[] plantsportationUndoKeyCode = { KeyCode.U, KeyCode.L, KeyCode.JoystickButton2 };

	public static ControlsState Instance {
		get {
			if (instance == null) {
				instance = new ControlsState();
			}
			return instance;
		}
	}

	/// <summary>
	/// Field initializers run before this body, so each Load starts from the default arrays.
	/// </summary>
	private ControlsState() {
		Load("MoveUp", moveUpKeyCode);
		Load("MoveRight", moveRightKeyCode);
		Load("MoveDown", moveDownKeyCode);
		Load("MoveLeft", moveLeftKeyCode);
		Load("Plantsportation", plantsportationKeyCode);
		Load("PlantsportationCancel", plantsportationCancelKeyCode);
		Load("PlantsportationUndo", plantsportationUndoKeyCode);
	}

	/// <summary>
	/// Fills the array in place, so the public fields keep the same array objects. A missing key
	/// keeps the default: with no "MoveUpKeyCode1" stored, slot 1 stays KeyCode.W.
	/// </summary>
	private void Load(string name, KeyCode[] keyCode) {
		for (int i = 0; i < KEY_COUNT; i++) {
			keyCode[i] = (KeyCode)PlayerPrefs.GetInt(name + "KeyCode" + i, (int)keyCode[i]);
		}
	}

	private void Save(string name, KeyCode[] keyCode) {
		for (int i = 0; i < KEY_COUNT; i++) {
			PlayerPrefs.SetInt(name + "KeyCode" + i, (int)keyCode[i]);
		}
	}

	public void SaveControlsData() {
		Save("MoveUp", moveUpKeyCode);
		Save("MoveRight", moveRightKeyCode);
		Save("MoveDown", moveDownKeyCode);
		Save("MoveLeft", moveLeftKeyCode);
		Save("Plantsportation", plantsportationKeyCode);
		Save("PlantsportationCancel", plantsportationCancelKeyCode);
		Save("PlantsportationUndo", plantsportationUndoKeyCode);
	}
}
