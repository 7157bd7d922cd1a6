/*
 * Gives access to the minimap and the shade layer through Instance.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
	public static UIController Instance;

	public Minimap Minimap;
	public ShadeLayer ShadeLayer;

	void Awake()
	{
		Instance = this;
	}
}
