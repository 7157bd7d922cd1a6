/*
 * Fills the player's name, gold and rank labels whenever UpdateData is called; nothing refreshes
 * on its own per frame.
 */
using UnityEngine;

public class PlayerSummary : MonoBehaviour
{
	public tk2dTextMesh Name;
	public tk2dTextMesh Rank;
	public tk2dTextMesh Gold;

	public void UpdateData()
	{
		Gold.text = PlayerController.Instance.Gold + GameDefines.FormatTextAsGold("G");
		Name.text = PlayerController.Instance.name;
		Rank.text = "Rank: " + PlayerController.Instance.Rank.GetKeeperRankName(PlayerController.Instance.Rank.GetKeeperRank());
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
}
