/*
 * Pools coin objects and sets their worth. Coin holds a coin's active flag, position and cell, and
 * parks itself far below the scene when inactive. GameCoinManager spawns coins from a stack of
 * inactive ones, creating one more when the stack is empty. On each spawn it picks a value of 1, 2
 * or 3 with a matching mesh, based on GameData.TripleValueLevel and the distance run so far.
 * Destroyed coins go back on the stack, and OnUpdate spins only the coins stored in the player's
 * current cell.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Coin : MonoBehaviour{

	public Transform m_ObjectTransform;
	public Vector3 Position;
	public bool IsActive;
	public int MonetaryValue = 1;
	public stCell CurrentCell;
	
	public MeshFilter meshFilter;

	/// <summary>
	/// Degrees per second, which is half a turn each second.
	/// </summary>
	const float RotationSpeed = 180;
	float rot;

	void Awake()
	{
		meshFilter = GetComponent<MeshFilter>();
		m_ObjectTransform = transform;
	}

	public void UpdateCoin(float dt)
	{
		// rot accumulates, so the spin continues from the last angle however dt varies.
		rot += RotationSpeed * dt;
		m_ObjectTransform.rotation = Quaternion.Euler(0, rot, 0);
	}

	public void Activate(Vector3 pos)
	{
		IsActive = true;
		m_ObjectTransform.position = Position = pos;
	}

	/// <summary>
	/// Same effect as the parameterless Deactivate and Reset: marks the coin inactive, parks it at
	/// y -10000 and clears its cell.
	/// </summary>
	public void Deactivate(CoinDestroyReason reason)
	{
		IsActive = false;
		m_ObjectTransform.position = Position = new Vector3(0, -10000, 0);
		CurrentCell = null;
	}

	public void Deactivate()
	{
		IsActive = false;
		m_ObjectTransform.position = Position = new Vector3(0, -10000, 0);
		CurrentCell = null;
	}

	public void Reset()
	{
		IsActive = false;
		m_ObjectTransform.position = Position = new Vector3(0, -10000, 0);
		CurrentCell = null;
	}
}

public class GameCoinManager : MonoBehaviour
{
	public GameObject CoinPrefab;

	public Mesh CoinMesh;
	public Mesh CoinPilePrefab;
	public Mesh CoinNotesPrefab;


	public int CoinIndex;

	public List<Coin> Coins = new List<Coin>(30);
	public Stack<Coin> InactiveCoins = new Stack<Coin>(30);

	int m_PassesSinceLastUpdate = 0;

	public void OnUpdate()
	{
		// Coins spin only on every second call, using twice the frame's deltaTime so the turning
		// rate stays near 180 degrees per second.
		m_PassesSinceLastUpdate ++;

		if (m_PassesSinceLastUpdate >= 2)
		{
			for (int i = GameData.PlayerCurrentCell.m_Coins.Count - 1; i >= 0; i--)
				GameData.PlayerCurrentCell.m_Coins[i].UpdateCoin(Time.deltaTime * m_PassesSinceLastUpdate);

			m_PassesSinceLastUpdate = 0;
		}
	}

	public void OnGUI()
	{
		for (int i = 0; i < Coins.Count; i++)
		{
		}
	}

	public void DestroyCoin(Coin c)
	{
		c.Deactivate();
		Coins.Remove(c);
		InactiveCoins.Push(c);
	}

	public void DestroyCoin(Coin c, CoinDestroyReason reason)
	{
		c.Deactivate(reason);
		Coins.Remove(c);
		InactiveCoins.Push(c);
	}

	public Coin SpawnCoin(float x, float y, float z)
	{
		return SpawnCoin(new Vector3(x,y,z));
	}
	
	public Coin SpawnCoin(Vector3 pos)
	{
		if (InactiveCoins.Count > 0)
		{
			Coin c = InactiveCoins.Pop();
			
			SetCoinValueAndMesh(c);
			
			c.Activate(pos);
			Coins.Add(c);
			return c;
		}
		else
		{
			// With the stack empty, one coin is created and the method calls itself once more,
			// which then takes the pop branch.
			CreateCoins(1);
			return SpawnCoin(pos);
		}
	}

	public void SetCoinValueAndMesh(Coin c)
	{
		// Levels other than 0 to 5 leave the value and mesh as they were, so a reused coin keeps
		// its previous worth.
		switch(GameData.TripleValueLevel)
		{
			case 0: SetCoinValueForLevel0(c); break;
			case 1: SetCoinValueForLevel1(c); break;
			case 2: SetCoinValueForLevel2(c); break;
			case 3: SetCoinValueForLevel3(c); break;
			case 4: SetCoinValueForLevel4(c); break;
			case 5: SetCoinValueForLevel5(c); break;
		}
	}

	public void SetCoinValueForLevel0(Coin c)
	{
		c.MonetaryValue = 1;
		c.meshFilter.mesh = CoinMesh;
	}

	public void SetCoinValueForLevel1(Coin c)
	{
		if (GameData.DistanceThisRun > 2000)
		{
			SetRandomCoinValue(c, 2);
		}
		else
		{
			c.MonetaryValue = 1;
			c.GetComponent<MeshFilter>().mesh = CoinMesh;
		}
	}

	public void SetCoinValueForLevel2(Coin c)
	{
		if (GameData.DistanceThisRun > 1500)
		{
			SetRandomCoinValue(c, 2);
		}
		else
		{
			c.MonetaryValue = 1;
			c.GetComponent<MeshFilter>().mesh = CoinMesh;
		}
	}

	/// <summary>
	/// Example: at level 3 and a distance of 1800, the 2000 test fails and the 1500 test passes, so
	/// the coin is worth 1 or 2 with equal chance.
	/// </summary>
	public void SetCoinValueForLevel3(Coin c)
	{
		if (GameData.DistanceThisRun > 2000)
		{
			SetRandomCoinValue(c, 3);
		}
		else if (GameData.DistanceThisRun > 1500)
		{
			SetRandomCoinValue(c, 2);
		}
		else
		{
			c.MonetaryValue = 1;
			c.GetComponent<MeshFilter>().mesh = CoinMesh;
		}
	}

	public void SetCoinValueForLevel4(Coin c)
	{
		if (GameData.DistanceThisRun > 1500)
		{
			SetRandomCoinValue(c, 3);
		}
		else if (GameData.DistanceThisRun > 1000)
		{
			SetRandomCoinValue(c, 2);
		}
		else
		{
			c.MonetaryValue = 1;
			c.GetComponent<MeshFilter>().mesh = CoinMesh;
		}
	}

	public void SetCoinValueForLevel5(Coin c)
	{
		if (GameData.DistanceThisRun > 1000)
		{
			SetRandomCoinValue(c, 3);
		}
		else if (GameData.DistanceThisRun > 500)
		{
			SetRandomCoinValue(c, 2);
		}
		else
		{
			c.MonetaryValue = 1;
			c.GetComponent<MeshFilter>().mesh = CoinMesh;
		}
	}

	public void SetRandomCoinValue(Coin c, int maxValue)
	{
		// Integer Random.Range excludes maxValue, so 2 yields worth 1 or 2 and 3 yields 1, 2 or 3.
		// A maxValue above 3 can return numbers with no case, which leave the coin unchanged.
		int rand = Random.Range(0, maxValue);
		
		switch(rand)
		{
			case 0:
				c.MonetaryValue = 1;
				c.GetComponent<MeshFilter>().mesh = CoinMesh;
				break;
			case 1:
				c.MonetaryValue = 2;
				c.GetComponent<MeshFilter>().mesh = CoinPilePrefab;
				break;
			case 2:
				c.MonetaryValue = 3;
				c.GetComponent<MeshFilter>().mesh = CoinNotesPrefab;
				break;
		}
	}

	public void DestroyAllCoins()
	{
		// Backward because DestroyCoin removes the coin from Coins.
		for (int i = Coins.Count - 1; i >= 0; i--)
		{
			DestroyCoin(Coins[i], CoinDestroyReason.DELETE_ALL);
		}
	}

	void CreateCoins(int maxCoins)
	{
		for (int i = 0; i < maxCoins; i++){
			Coin c = (Instantiate(CoinPrefab) as GameObject).AddComponent<Coin>();
			// Reset uses the transform cached in the Coin's Awake, and parks the new coin before
			// it is pushed.
			c.Reset();
			InactiveCoins.Push(c);
			c.transform.parent = gameObject.transform;
		}
	}
}
