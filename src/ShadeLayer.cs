using UnityEngine;

/// <summary>
/// Shades the screen behind a window.
/// </summary>
public class ShadeLayer : MonoBehaviour
{
	public void Show(GameObject window)
	{
		gameObject.SetActive(true);
		window.SetActive(true);
	}

	public void Hide(GameObject window)
	{
		window.SetActive(false);
		gameObject.SetActive(false);
	}
}
