/*
 * Holds menu items in columns and moves a selection through them on keys taken from
 * InputController, skipping items that are not selectable. Items come either from AddMenuItem or
 * as copies of ItemTemplate made by AddDisplayable, which stacks them ItemSpacing apart; Clear
 * removes only those copies. Open resets the selection to the first selectable item of column
 * DefaultListIndex. Confirm on an enabled item calls OnItemSelected, cancel calls
 * OnSelectionCancelled, and SetLocked(true) stops all input.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Items in lists, each list a column: up and down move in a list, left and right to the next list.
/// </summary>
public class MenuList : MonoBehaviour
{
	public delegate void ItemSelectedDelegate(MenuListItem menuItem);
	public delegate void SelectionCancelledDelegate();

	public MenuListItem ItemTemplate;
	public float ItemSpacing = 12;
	public int DefaultListIndex;
	public ItemSelectedDelegate OnItemSelected;
	public SelectionCancelledDelegate OnSelectionCancelled;

	// Made here: other objects add items in their Awake.
	protected List<List<MenuListItem>> lists = new List<List<MenuListItem>>();
	protected List<MenuListItem> displayableItems = new List<MenuListItem>();
	protected int listIndex;
	protected int itemIndex;
	protected bool isLocked;

	public MenuListItem CurrentSelected { get { return lists[listIndex][itemIndex]; } }
	public int ItemCount { get { return lists.Count == 0 ? 0 : lists[0].Count; } }

	/// <summary>
	/// List -1 is the first list; an item added to several lists is one wide cell.
	/// </summary>
	public void AddMenuItem(MenuListItem item, int list)
	{
		// Any negative list index goes to list 0.
		list = System.Math.Max(list, 0);
		// Columns up to the requested one are created empty as needed.
		while (lists.Count <= list)
		{
			lists.Add(new List<MenuListItem>());
		}
		lists[list].Add(item);
	}

	public MenuListItem AddDisplayable(IMenuListDisplayable displayable)
	{
		MenuListItem item = Instantiate(ItemTemplate);
		item.transform.SetParent(transform, false);
		// With ItemSpacing 12, the third copy sits 24 below the template.
		item.transform.localPosition = ItemTemplate.transform.localPosition - new Vector3(0, ItemSpacing * displayableItems.Count, 0);
		item.gameObject.SetActive(true);
		item.Displayable = displayable;
		item.Text.text = displayable.GetName();
		displayableItems.Add(item);
		AddMenuItem(item, 0);
		return item;
	}

	public void Clear()
	{
		foreach (MenuListItem item in displayableItems)
		{
			// Copies only ever go into list 0, so they are removed from there.
			lists[0].Remove(item);
			Destroy(item.gameObject);
		}
		displayableItems.Clear();
	}

	public void Open()
	{
		gameObject.SetActive(true);
		isLocked = false;
		listIndex = DefaultListIndex;
		// Starting at -1 makes MoveInList(1) begin its search at row 0.
		itemIndex = -1;
		MoveInList(1);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void SetLocked(bool locked)
	{
		isLocked = locked;
	}

	public void SelectByIndex(int index, bool playSound)
	{
		Select(listIndex, index);
	}

	protected void Select(int list, int index)
	{
		// Every item is deselected first, so only one item is highlighted.
		foreach (List<MenuListItem> l in lists)
		{
			l.ForEach(item => item.SetSelected(false));
		}
		listIndex = list;
		itemIndex = index;
		CurrentSelected.SetSelected(true);
	}

	protected void MoveInList(int direction)
	{
		// The search stops at either end of the column; with no selectable item there, the
		// selection stays put.
		for (int i = itemIndex + direction; i >= 0 && i < lists[listIndex].Count; i += direction)
		{
			if (lists[listIndex][i].IsSelectable)
			{
				Select(listIndex, i);
				return;
			}
		}
	}

	protected void MoveToList(int direction)
	{
		for (int l = listIndex + direction; l >= 0 && l < lists.Count; l += direction)
		{
			// Clamped to the target column's last row, so moving from row 4 into a two-item column
			// lands on row 1. The CurrentSelected check passes over a wide cell that holds the
			// same item and tries the next column.
			int i = System.Math.Min(itemIndex, lists[l].Count - 1);
			if (lists[l][i] != CurrentSelected && lists[l][i].IsSelectable)
			{
				Select(l, i);
				return;
			}
		}
	}

	void Update()
	{
		if (isLocked)
		{
			return;
		}
		InputController input = InputController.Instance;
		// An else-if chain, so at most one key acts per frame.
		if (input.GetUpDown())
		{
			MoveInList(-1);
		}
		else if (input.GetDownDown())
		{
			MoveInList(1);
		}
		else if (input.GetLeftDown())
		{
			MoveToList(-1);
		}
		else if (input.GetRightDown())
		{
			MoveToList(1);
		}
		else if (input.GetConfirmDown())
		{
			if (!CurrentSelected.IsDisabled)
			{
				OnItemSelected(CurrentSelected);
			}
		}
		else if (input.GetCancelDown())
		{
			OnSelectionCancelled();
		}
	}
}
