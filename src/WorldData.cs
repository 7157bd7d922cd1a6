using UnityEngine;
using System.Collections.Generic;

public class WorldData
{
	/// <summary>
	/// Templates that saved data refers to by id: an id is an index here.
	/// </summary>
	public List<GameObject> Referenceables = new List<GameObject>();

	public T GetReferenceable<T>(int id) where T : Component
	{
		return Referenceables[id].GetComponent<T>();
	}
}
