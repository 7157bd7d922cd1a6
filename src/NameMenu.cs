/*
 * On-screen keyboard for entering a name. Keys append characters up to MaxCharacters. Shift turns
 * on automatically while the name is empty and off after the first character. Backspace and cancel
 * delete the last character. Confirm asks for approval through a popup before passing the name to
 * the callback and closing.
 */
using UnityEngine;
using System.Collections.Generic;

public class NameMenu : MonoBehaviour
{
	public delegate void ConfirmNameDelegate(string name);
	
	public tk2dTextMesh Header;
	public tk2dTextMesh Name;
	public List<MenuListItem> CharacterKeys;
	public MenuListItem ShiftKey;
	public MenuListItem SpaceKey;
	public MenuListItem BackspaceKey;
	public MenuListItem ConfirmKey;
	public MenuList MenuList;
	public int MaxCharacters = 15;
	
	protected ConfirmNameDelegate onConfirmName;
	protected string currentName;
	protected Vector3 originalNamePos;

	protected bool IsShiftPressed = true;

	void Awake()
	{
		MenuList.OnItemSelected = MenuItemSelected;
		MenuList.OnSelectionCancelled = MenuSelectionCancelled;
		originalNamePos = Name.transform.localPosition;
	}
	
	void Start ()
	{
		for (int i = 0; i < CharacterKeys.Count; i++)
		{
			// Character keys take slots i % 10, so they fill groups of ten; in the bottom row
			// below, Space and Confirm are added in several slots each.
			MenuList.AddMenuItem(CharacterKeys[i], i % 10);
		}
		MenuList.AddMenuItem(ShiftKey, 0);
		MenuList.AddMenuItem(SpaceKey, 1);
		MenuList.AddMenuItem(SpaceKey, 2);
		MenuList.AddMenuItem(SpaceKey, 3);
		MenuList.AddMenuItem(SpaceKey, 4);
		MenuList.AddMenuItem(SpaceKey, 5);
		MenuList.AddMenuItem(BackspaceKey, 6);
		MenuList.AddMenuItem(ConfirmKey, 7);
		MenuList.AddMenuItem(ConfirmKey, 8);
		MenuList.AddMenuItem(ConfirmKey, 9);
		gameObject.SetActive(false);
	}
	
	public void Open(string headline, string defaultName, ConfirmNameDelegate onConfirmName)
	{
		this.onConfirmName = onConfirmName;
		currentName = defaultName;
		Header.text = headline;
		// An empty default name disables Confirm and forces upper case.
		ConfirmKey.SetDisabled(currentName.Length == 0);
		if (currentName.Length == 0)
		{
			IsShiftPressed = true;
			UpdateShiftState();
		}
		MenuList.DefaultListIndex = 7;
		MenuList.Open();
		MenuList.SelectByIndex(3, false);
		UIController.Instance.ShadeLayer.Show(gameObject);
	}
	
	protected void Close()
	{
		MenuList.Close();
		UIController.Instance.ShadeLayer.Hide(gameObject);
	}
	
	void MenuItemSelected(MenuListItem menuItem)
	{
		if (menuItem == ShiftKey)
		{
			IsShiftPressed = !IsShiftPressed;
			UpdateShiftState();
		}
		else if (menuItem == BackspaceKey)
		{
			MenuSelectionCancelled();
		}
		else if (menuItem == ConfirmKey)
		{
			MenuList.SetLocked(true);
			// Each caret in the name is doubled before the name goes into the popup text.
			PopupController.Instance.ShowRequest("Confirm", "Name " + GameDefines.FormatTextAsInfo(currentName.Replace("^", "^^")) + "?", ConfirmNaming, CancelNaming);
		}
		else if (currentName.Length < MaxCharacters)
		{
			if (menuItem == SpaceKey)
			{
				currentName += " ";
			}
			else
			{
				currentName += menuItem.Text.text;
			}
			// Shift switches off automatically after the first character only.
			if (currentName.Length == 1)
			{
				IsShiftPressed = false;
				UpdateShiftState();
			}
			ConfirmKey.SetDisabled(currentName.Length == 0);
		}
	}
	
	protected void ConfirmNaming()
	{
		onConfirmName(currentName);
		Close();
	}

	protected void CancelNaming()
	{
		MenuList.SetLocked(false);
	}
	
	protected void UpdateShiftState()
	{
		foreach (MenuListItem currentItem in CharacterKeys)
		{
			string currentKey = currentItem.Text.text;
			// Punctuation keys keep their label; letters are switched between upper and lower
			// case.
			if (currentKey != "." && currentKey != "-" && currentKey != "_" && currentKey != "^")
			{
				if (IsShiftPressed)
				{
					currentItem.Text.text = currentKey.ToUpper();
				}
				else
				{
					currentItem.Text.text = currentKey.ToLower();
				}
			}
		}
	}

	void Update ()
	{
		// The cursor underscore blinks three times a second and is hidden once the name is full.
		Name.text = currentName + ((int)(Time.timeSinceLevelLoad * 3) % 2 == 0 && currentName.Length < MaxCharacters ? "_" : string.Empty);
		Vector3 pos = originalNamePos;
		// Centres the name by its width without the cursor, so the blinking cursor does not shift
		// it.
		pos.x = -Mathf.Round(Name.GetEstimatedMeshBoundsForString(currentName).size.x / 2);
		Name.transform.localPosition = pos;
	}
	
	private void MenuSelectionCancelled()
	{
		if (currentName.Length > 0)
		{
			currentName = currentName.Substring(0, currentName.Length - 1);
			// Deleting back to an empty name turns shift on again and disables Confirm.
			if (currentName.Length == 0)
			{
				IsShiftPressed = true;
				UpdateShiftState();
			}
			ConfirmKey.SetDisabled(currentName.Length == 0);
		}
	}
}
