using UnityEngine;

public class MenuListItem : MonoBehaviour
{
	public tk2dTextMesh Text;
	public tk2dTextMesh InfoText;
	public GameObject IconGO;
	public IMenuListDisplayable Displayable;
	/// <summary>
	/// Unselectable items are skipped when moving through a MenuList.
	/// </summary>
	public bool IsSelectable = true;

	public bool IsDisabled { get; protected set; }
	protected bool isSelected;

	/// <summary>
	/// A disabled item is greyed and refuses confirm.
	/// </summary>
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

	/// <summary>
	/// The selection drops the blue part of the colour: yellow, or olive when disabled.
	/// </summary>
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
