/*
 * Moves an object's local position from one point to another over a set time, either linearly or
 * slowing near the end. StartTween reuses the object's tween if it has one and restarts it at
 * from.
 */
using UnityEngine;

/// <summary>
/// Moves an object's local position from one point to another over time.
/// </summary>
public class PositionTween : MonoBehaviour
{
	public enum Type
	{
		Linear,
		Decelerated
	}

	protected Vector3 from;
	protected Vector3 to;
	protected float duration;
	protected float time;
	protected Type type;

	public static void StartTween(GameObject go, Vector3 from, Vector3 to, float duration, Type type)
	{
		PositionTween tween = go.GetComponent<PositionTween>() ?? go.AddComponent<PositionTween>();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.type = type;
		tween.time = 0;
		go.transform.localPosition = from;
	}

	void Update()
	{
		if (time >= duration)
		{
			return;
		}
		time += Time.deltaTime;
		float t = Mathf.Clamp01(time / duration);
		if (type == Type.Decelerated)
		{
			// Eases out: t = 0.5 becomes 0.75.
			t = 1 - (1 - t) * (1 - t);
		}
		transform.localPosition = from + (to - from) * t;
	}
}
