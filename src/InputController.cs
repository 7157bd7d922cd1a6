using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the keys as menu input. A press acts once: the first reader in a frame takes it.
/// </summary>
public class InputController : MonoBehaviour
{
	public static InputController Instance;

	protected List<KeyCode> takenKeys = new List<KeyCode>();

	void Awake()
	{
		Instance = this;
	}

	// Created before the readers, so this runs first in each frame.
	void Update()
	{
		takenKeys.Clear();
	}

	protected bool Take(KeyCode key)
	{
		if (!Input.GetKeyDown(key) || takenKeys.Contains(key))
		{
			return false;
		}
		takenKeys.Add(key);
		return true;
	}

	public bool GetUpDown() { return Take(KeyCode.UpArrow); }
	public bool GetDownDown() { return Take(KeyCode.DownArrow); }
	public bool GetLeftDown() { return Take(KeyCode.LeftArrow); }
	public bool GetRightDown() { return Take(KeyCode.RightArrow); }
	public bool GetConfirmDown() { return Take(KeyCode.Return); }
	public bool GetCancelDown() { return Take(KeyCode.Escape); }

	// Continue is confirm.
	public bool GetContinueDown() { return GetConfirmDown(); }
}
