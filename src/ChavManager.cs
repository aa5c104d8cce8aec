/*
 * Owns every chav, split between an active list updated each frame and an inactive list of parked
 * objects kept for reuse. AddChav takes a parked chav or instantiates a new one, then starts it on
 * the given cell. OnUpdate advances active chavs and moves any whose ChavActive went false to the
 * inactive list. DestroyAll does the same for all chavs at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChavManager : MonoBehaviour
{
	public List<Chav> Chavs = new List<Chav>();
	public List<Chav> InactiveChavs = new List<Chav>();
	
	public GameObject[] ChavPrefabs;
	public GameObject ShadowPrefab;

	int m_PassesSinceLastUpdate = 0;
	private float dt;

	private int m_ListStart = 0;
	private int m_ListEnd = 0;
	int m_ListSplit = 2;
	bool m_ListSwitch = false;

	float prevDT;

	public void AddChav(stCell cell)
	{
		Chav chav = null;
		// Reuse takes the first entry of InactiveChavs, and a reused chav keeps the prefab it was
		// made from; only a new chav gets a random prefab.
		if (InactiveChavs.Count > 0)
		{
			chav = InactiveChavs[0];
			InactiveChavs.RemoveAt(0);
			chav.gameObject.SetActiveRecursively(true);
		}
		else
		{
			chav = InstantiateNewChav(Random.Range(0, ChavPrefabs.Length));
		}

		Chavs.Add(chav);
		// Integer Random.Range excludes its upper bound, so the slot index is 0 to 4.
		chav.OnStart(cell.CellPosition, cell.CellDirection, Random.Range(0, 5));

	}

	public void AddChav(stCell cell, int index)
	{
		Chav chav = null;
		if (InactiveChavs.Count > 0)
		{
			chav = InactiveChavs[0];
			InactiveChavs.RemoveAt(0);
			chav.gameObject.SetActiveRecursively(true);
		}
		else
		{
			chav = InstantiateNewChav(Random.Range(0, ChavPrefabs.Length));
		}
		
		Chavs.Add(chav);
		chav.OnStart(cell.CellPosition, cell.CellDirection, index);
	}

	Chav InstantiateNewChav(int index)
	{
		Chav c = (PoolingManager.Create(ChavPrefabs[index])).AddComponent<Chav>();
		c.index = index;
		c.transform.parent = gameObject.transform;
		// Must be set before OnStart, which creates the shadow from it.
		c.ShadowPrefab = ShadowPrefab;
		return c;
	}

	public void DestroyAll()
	{
		// Runs backward because each pass removes the chav from Chavs.
		for (int i = Chavs.Count - 1; i >= 0; i--)
		{
			Chav c = Chavs[i];

			c.SetShadowOffscreen();
			c.ChavActive = false;
			Chavs.Remove(c);
			InactiveChavs.Add(c);
			c.SetObjectInactive();
		}
	}

	public void OnUpdate()
	{
		dt = Time.deltaTime;

		// The index is passed by reference so that UpdateChav can step it back after removing a
		// character.
		for (int i = 0; i < Chavs.Count; i++)
		{
			UpdateChav(ref i);
		}
	}

	void UpdateChav(ref int index)
	{
		if (index >= Chavs.Count)
			return;

		Chav chav = Chavs[index];

		if (chav.ChavActive)
		{
			chav.OnUpdate(ref dt);
		}
		else
		{
			Chavs.Remove(chav);
			InactiveChavs.Add(chav);
			chav.SetObjectInactive();
			// Example: with Chavs A, B, C and B inactive at index 1, B is removed and index drops
			// to 0. The loop's increment then brings it back to 1, which now holds C.
			index--;
		}
	}
}
