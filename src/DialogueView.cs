/*
 * Shows an NPC's name and one line in a panel; Update hides it on the first continue press while
 * it is shown, then calls the callback Open was given.
 */
using UnityEngine;

/// <summary>
/// An NPC's line of dialogue; continue closes it.
/// </summary>
public class DialogueView : MonoBehaviour
{
	public static DialogueView Instance;

	public GameObject Panel;
	public tk2dTextMesh Name;
	public tk2dTextMesh Text;

	protected System.Action onClose;

	void Awake()
	{
		Instance = this;
	}

	public void Open(NPC npc, string text, string animation, System.Action onClose)
	{
		Name.text = npc.name;
		Text.text = text;
		this.onClose = onClose;
		Panel.SetActive(true);
	}

	void Update()
	{
		if (Panel.activeSelf && InputController.Instance.GetContinueDown())
		{
			Panel.SetActive(false);
			onClose();
		}
	}
}
