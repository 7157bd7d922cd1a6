using UnityEngine;

/// <summary>
/// An item; its name is its object's name.
/// </summary>
public class BaseItem : MonoBehaviour
{
	public string GetName()
	{
		return name;
	}
}
