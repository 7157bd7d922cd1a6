/*
 * Shows one panel holding either a yes/no request or a reward list, with the callbacks to run on
 * the answer. Update picks the first answer that applies: continue on a reward list comes before
 * confirm and cancel. It then clears every callback before calling the chosen one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Yes/no requests (confirm answers yes, cancel no) and reward lists (continue closes them).
/// </summary>
public class PopupController : MonoBehaviour
{
	public static PopupController Instance;

	public GameObject Panel;
	public tk2dTextMesh Header;
	public tk2dTextMesh Text;

	protected System.Action onYes;
	protected System.Action onNo;
	protected System.Action onClose;

	void Awake()
	{
		Instance = this;
	}

	public void ShowRequest(string header, string text, System.Action yes, System.Action no)
	{
		Show(header, text);
		onYes = yes;
		onNo = no;
	}

	public void ShowRewards(List<InventoryItem> items, string message, int gold, System.Action onClose)
	{
		string text = string.Empty;
		foreach (InventoryItem item in items)
		{
			// One line per stack, for example 2x Herb.
			text += item.Quantity + "x " + item.Item.GetName() + "\n";
		}
		if (gold > 0)
		{
			// Gold follows the item lines, with the G in gold colour, for example 50G.
			text += gold + GameDefines.FormatTextAsGold("G");
		}
		Show("Rewards", text);
		this.onClose = onClose;
	}

	protected void Show(string header, string text)
	{
		Header.text = header;
		Text.text = text;
		Panel.SetActive(true);
	}

	void Update()
	{
		InputController input = InputController.Instance;
		System.Action answer = onClose != null && input.GetContinueDown() ? onClose : onYes != null && input.GetConfirmDown() ? onYes : onNo != null && input.GetCancelDown() ? onNo : null;
		if (Panel.activeSelf && answer != null)
		{
			// Closed first: the answer may open the next popup.
			Panel.SetActive(false);
			onYes = onNo = onClose = null;
			answer();
		}
	}
}
