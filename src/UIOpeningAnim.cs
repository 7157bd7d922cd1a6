/*
 * Reveals its registered objects column by column after Open. Open hides them all, then each frame
 * activates every object whose column times ColumnDelay has elapsed, until all are active.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows its objects column by column, ColumnDelay seconds apart.
/// </summary>
public class UIOpeningAnim : MonoBehaviour
{
	public float ColumnDelay = 0.05f;

	protected List<GameObject> objects = new List<GameObject>();
	protected List<int> columns = new List<int>();
	protected bool isOpening;
	protected float time;

	public void Add(GameObject go, int column)
	{
		objects.Add(go);
		columns.Add(column);
	}

	public void Clear()
	{
		objects.Clear();
		columns.Clear();
	}

	public void Open()
	{
		Close();
		isOpening = true;
		time = 0;
	}

	public void Close()
	{
		isOpening = false;
		objects.ForEach(go => go.SetActive(false));
	}

	void Update()
	{
		if (!isOpening)
		{
			return;
		}
		time += Time.deltaTime;
		isOpening = false;
		for (int i = 0; i < objects.Count; i++)
		{
			// Column 3 with the default delay appears after 0.15 s; objects already shown stay
			// shown.
			objects[i].SetActive(objects[i].activeSelf || time >= columns[i] * ColumnDelay);
			isOpening |= !objects[i].activeSelf;
		}
	}
}
