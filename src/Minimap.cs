/*
 * Hides and shows the minimap by switching its object's active state.
 */
using UnityEngine;

public class Minimap : MonoBehaviour
{
	public void Hide(bool instant)
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
