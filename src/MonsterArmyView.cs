/*
 * Shows one army entry as an idle-animated sprite with its level label, or hides itself and
 * disables its visuals when given null.
 */
using UnityEngine;

public class MonsterArmyView : MonoBehaviour
{
	public tk2dSprite Monster;
	public tk2dTextMesh Level;
	public tk2dSpriteAnimator Animator;
	
	protected MonsterVisuals MonsterVisual;
	
	public void ShowMonster(Monster monster, int level)
	{
		gameObject.SetActive(monster != null);
		if (monster != null)
		{
			Monster.SetSprite(monster.GetComponent<tk2dBaseSprite>().spriteId);
			Monster.transform.localPosition = Utils.VectorChangeY(Monster.transform.localPosition, 
				(int)(Monster.GetUntrimmedBounds().size.y / 2f - 16f));
			Animator.Library = monster.GetComponent<tk2dSpriteAnimator>().Library;
			Animator.Play("idle");
			
			MonsterVisual.Init(monster);
			
			Level.text = "Lvl " + GameDefines.FormatTextAsInfo(level.ToString());
		}
		else
		{
			MonsterVisual.Disable();
		}
	}
	
	void Awake()
	{
		// The visuals component is added at runtime, so ShowMonster depends on Awake having run
		// first.
		MonsterVisual = Monster.gameObject.AddComponent<MonsterVisuals>();
	}
}
