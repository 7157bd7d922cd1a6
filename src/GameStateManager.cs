/*
 * Keeps a list of the sources that started a cinematic; each EndCinematic removes one entry, so a
 * source added twice needs two ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStateManager : MonoBehaviour
{
	public static GameStateManager Instance;

	public List<object> CinematicSources = new List<object>();

	void Awake()
	{
		Instance = this;
	}

	public void StartCinematic(object source)
	{
		CinematicSources.Add(source);
	}

	public void EndCinematic(object source)
	{
		CinematicSources.Remove(source);
	}
}
