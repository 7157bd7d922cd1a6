/*
 * A menu entry that recolours its text each time its disabled or selected state changes; MenuList
 * skips it when IsSelectable is false and ignores confirm on it while disabled.
 */
using UnityEngine;

public class MenuListItem : MonoBehaviour
{
	public tk2dTextMesh Text;
	public tk2dTextMesh InfoText;
	public GameObject IconGO;
	public IMenuListDisplayable Displayable;
	public bool IsSelectable = true;

	public bool IsDisabled { get; protected set; }
	protected bool isSelected;

	public void SetDisabled(bool disabled)
	{
		IsDisabled = disabled;
		UpdateColor();
	}

	public void SetSelected(bool selected)
	{
		isSelected = selected;
		UpdateColor();
	}

	// Selected: yellow, or olive when disabled.
	protected void UpdateColor()
	{
		Color color = IsDisabled ? GameDefines.Gray : Color.white;
		if (isSelected)
		{
			color.b = 0;
		}
		Text.color = color;
	}
}
