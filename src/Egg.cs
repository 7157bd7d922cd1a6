using UnityEngine;

public class Egg : BaseItem
{
	/// <summary>
	/// The template of the monster that hatches from the egg.
	/// </summary>
	public GameObject Monster;
	public int Price;
}
