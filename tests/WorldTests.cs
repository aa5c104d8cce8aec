/*
 * Exercises world objects: pooled reuse, coins and their values, the walking characters, moving
 * scenery cars, the follow camera, billboards and floating meshes. The character and car managers
 * take objects from a PoolingManager added first, and PoolChildren reads what that pool holds to
 * find them. Manager OnUpdate calls follow EngineHost.Frame, which sets the delta time each update
 * moves by. Random coin values rely on the fixed seed set in EngineTest.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PoolingTests : EngineTest
{
	/// <summary>
	/// The Renderer lets the tests see Recycle disable rendering and Create enable it again.
	/// </summary>
	readonly GameObject m_Prefab = new GameObject("prefab");

	public PoolingTests()
	{
		m_Prefab.AddComponent<Renderer>();
		Add<PoolingManager>();
	}

	[Fact]
	public void CreateReusesARecycledInstanceOfTheSamePrefab()
	{
		// Reuse is keyed on the prefab: a recycled copy is not handed out for another prefab, and
		// a reused copy is active again with the new position and rotation.
		GameObject first = PoolingManager.Create(m_Prefab);
		GameObject second = PoolingManager.Create(m_Prefab, new Vector3(1, 0, 0));
		Assert.NotSame(first, second);

		PoolingManager.Recycle(first);
		Assert.False(first.activeSelf);
		Assert.False(first.renderer.enabled);
		Assert.NotSame(first, PoolingManager.Create(new GameObject("other prefab")));

		GameObject reused = PoolingManager.Create(m_Prefab, new Vector3(0, 2, 0), Quaternion.Euler(0, 90, 0));
		Assert.Same(first, reused);
		Assert.True(reused.activeSelf && reused.renderer.enabled);
		Assert.Equal(2f, reused.transform.position.y);
		Assert.Equal(90f, reused.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void RecycleDestroysAForeignObjectAndNukeClearsThePool()
	{
		GameObject foreign = new GameObject("foreign");
		// An object that did not come from the pool is destroyed.
		PoolingManager.Recycle(foreign);
		Assert.True(foreign == null);

		GameObject pooled = PoolingManager.Create(m_Prefab);
		// _NUKE destroys pooled objects, so the next Create builds a new one.
		PoolingManager._NUKE();
		Assert.True(pooled == null);
		Assert.NotSame(pooled, PoolingManager.Create(m_Prefab));
	}
}

public class CoinTests : EngineTest
{
	readonly GameCoinManager m_Manager;

	/// <summary>
	/// Distinct mesh objects let each coin value's mesh be told apart; triple value level and
	/// distance start at 0.
	/// </summary>
	public CoinTests()
	{
		m_Manager = Add<GameCoinManager>();
		m_Manager.CoinPrefab = new GameObject("coin");
		m_Manager.CoinPrefab.AddComponent<MeshFilter>();
		m_Manager.CoinMesh = new Mesh();
		m_Manager.CoinPilePrefab = new Mesh();
		m_Manager.CoinNotesPrefab = new Mesh();
		GameData.TripleValueLevel = 0;
		GameData.DistanceThisRun = 0;
	}

	[Fact]
	public void CoinsSpawnFromThePoolSpinOnTheCurrentCellAndAreDestroyed()
	{
		// The three numbers are read as a position, z 3; at level 0 the value is 1 with CoinMesh.
		Coin coin = m_Manager.SpawnCoin(1, 2, 3);
		Assert.True(coin.IsActive);
		Assert.Equal(3f, coin.transform.position.z);
		Assert.Equal(1, coin.MonetaryValue);
		Assert.Same(m_Manager.CoinMesh, coin.meshFilter.mesh);

		// With the coin in the player's current cell and a 0.1-second frame, the first update
		// leaves the angle at 0 and the second turns it to 36 degrees.
		GameData.PlayerCurrentCell = new stCell();
		GameData.PlayerCurrentCell.m_Coins.Add(coin);
		EngineHost.Frame(0.1f);
		m_Manager.OnUpdate();
		Assert.Equal(0f, coin.transform.eulerAngles.y, 3);
		m_Manager.OnUpdate();
		Assert.Equal(36f, coin.transform.eulerAngles.y, 3);

		// A destroyed coin goes inactive and the next spawn reuses it; DestroyAllCoins moves both
		// live coins to the inactive list and parks them at y -10000.
		m_Manager.DestroyCoin(coin);
		Assert.False(coin.IsActive);
		Assert.Same(coin, m_Manager.SpawnCoin(Vector3.zero));

		m_Manager.SpawnCoin(Vector3.zero);
		m_Manager.DestroyAllCoins();
		Assert.Empty(m_Manager.Coins);
		Assert.Equal(2, m_Manager.InactiveCoins.Count);
		Assert.Equal(-10000f, coin.transform.position.y);
	}

	[Theory]
	[InlineData(0, 5000, new[] { 1 })]
	[InlineData(1, 2000, new[] { 1 })]
	[InlineData(1, 2001, new[] { 1, 2 })]
	[InlineData(2, 1501, new[] { 1, 2 })]
	[InlineData(3, 1600, new[] { 1, 2 })]
	[InlineData(3, 2100, new[] { 1, 2, 3 })]
	[InlineData(4, 1100, new[] { 1, 2 })]
	[InlineData(4, 1600, new[] { 1, 2, 3 })]
	[InlineData(5, 400, new[] { 1 })]
	[InlineData(5, 600, new[] { 1, 2 })]
	[InlineData(5, 1001, new[] { 1, 2, 3 })]
	public void TripleValueLevelAndDistanceSetTheValuesAndTheirMeshes(int level, int distance, int[] values)
	{
		// Over 60 spawns, level 0 gives only 1 even at 5000; value 2 appears at 2001 but not 2000
		// for level 1, and at 1501, 1600, 1100 and 600 for levels 2 to 5; value 3 appears at 2100,
		// 1600 and 1001 for levels 3 to 5. Each value uses the mesh at its own index.
		GameData.TripleValueLevel = level;
		GameData.DistanceThisRun = distance;
		Mesh[] meshes = { null, m_Manager.CoinMesh, m_Manager.CoinPilePrefab, m_Manager.CoinNotesPrefab };
		HashSet<int> seen = new HashSet<int>();
		for (int i = 0; i < 60; i++)
		{
			Coin c = m_Manager.SpawnCoin(Vector3.zero);
			seen.Add(c.MonetaryValue);
			Assert.Same(meshes[c.MonetaryValue], c.meshFilter.mesh);
		}
		Assert.Equal(values, seen.OrderBy(v => v));
	}
}

public class ChavTests : EngineTest
{
	readonly ChavManager m_Manager;
	/// <summary>
	/// A north-facing ChavBash cell at z 10.
	/// </summary>
	readonly stCell m_Cell = new stCell { CellPosition = new Vector3(0, 0, 10), CellDirection = enCellDir.North, CellType = enCellType.ChavBash };

	public ChavTests()
	{
		Add<PoolingManager>();
		m_Manager = Add<ChavManager>();
		GameObject prefab = new GameObject("chav");
		prefab.AddComponent<Animation>().AddClip(new AnimationClip(), "run");
		m_Manager.ChavPrefabs = new[] { prefab };
		m_Manager.ShadowPrefab = new GameObject("shadow");
		GameData.PlayerCurrentCell = m_Cell;
		GameData.PlayerRunSpeed = 1f;
	}

	/// <summary>
	/// Sets the frame's delta time, then updates the manager once.
	/// </summary>
	void Step(float dt)
	{
		EngineHost.Frame(dt);
		m_Manager.OnUpdate();
	}

	[Fact]
	public void CharactersWalkOnChavBashCellsFlyAndShrinkWhenSmashedThenGoInactive()
	{
		// AddChav with 2 puts the character at z 9.4, within 0.2 of the centre line, with its run
		// animation playing.
		m_Manager.AddChav(m_Cell, 2);
		Chav chav = m_Manager.Chavs.Single();
		Assert.True(chav.animation.isPlaying);
		Assert.Equal(9.4f, chav.Position.z, 3);
		Assert.InRange(chav.Position.x, -0.2f, 0.2f);

		// Half a second at speed 1 walks it 0.5 toward lower z; once the cell is no longer
		// ChavBash it stops.
		Step(0.5f);
		Assert.Equal(8.9f, chav.Position.z, 3);
		m_Cell.CellType = enCellType.Run;
		Step(0.5f);
		Assert.Equal(8.9f, chav.Position.z, 3);

		// A smashed character rises and moves back up the cell, at half scale after half a second;
		// 0.45 seconds later it is inactive, and the next update moves it to InactiveChavs and
		// deactivates its object.
		chav.Smashed = true;
		Step(0.5f);
		Assert.True(chav.Position.y > 0 && chav.Position.z > 8.9f);
		Assert.Equal(0.5f, chav.transform.localScale.x, 3);
		Step(0.45f);
		Assert.False(chav.ChavActive);
		Step(0.1f);
		Assert.Empty(m_Manager.Chavs);
		Assert.Same(chav, m_Manager.InactiveChavs.Single());
		Assert.False(chav.gameObject.activeSelf);

		// The next character reuses the inactive one, back at full size.
		m_Manager.AddChav(m_Cell);
		Assert.Same(chav, m_Manager.Chavs.Single());
		Assert.True(chav.gameObject.activeSelf);
		Assert.Equal(1f, chav.transform.localScale.x);
	}

	[Fact]
	public void EveryInactiveCharacterIsRemovedInTheSameUpdate()
	{
		// Both characters marked inactive leave the live list in one update, and the remaining one
		// still walks its 0.5.
		m_Manager.AddChav(m_Cell, 0);
		m_Manager.AddChav(m_Cell, 1);
		m_Manager.AddChav(m_Cell, 2);
		m_Manager.Chavs[0].ChavActive = false;
		m_Manager.Chavs[1].ChavActive = false;
		Chav walker = m_Manager.Chavs[2];
		float z = walker.Position.z;

		Step(0.5f);
		Assert.Same(walker, m_Manager.Chavs.Single());
		Assert.Equal(2, m_Manager.InactiveChavs.Count);
		Assert.Equal(z - 0.5f, walker.Position.z, 3);
	}

	[Fact]
	public void DestroyAllMakesEveryCharacterInactiveAndRecyclesTheShadows()
	{
		// DestroyAll empties the live list, deactivates every character and returns both shadows
		// to the pool inactive.
		m_Manager.AddChav(m_Cell, 0);
		m_Manager.AddChav(m_Cell, 1);
		m_Manager.DestroyAll();
		Assert.Empty(m_Manager.Chavs);
		Assert.Equal(2, m_Manager.InactiveChavs.Count);
		Assert.All(m_Manager.InactiveChavs, c => Assert.False(c.gameObject.activeSelf));
		Assert.All(m_Manager.InactiveChavs, c => Assert.False(c.ChavActive));
		GameObject[] shadows = PoolChildren();
		Assert.Equal(2, shadows.Length);
		Assert.All(shadows, s => Assert.False(s.activeSelf));
	}
}

public class SceneryCarTests : EngineTest
{
	readonly CarSceneryObjectManager m_Manager;

	public SceneryCarTests()
	{
		Add<PoolingManager>();
		m_Manager = Add<CarSceneryObjectManager>();
		m_Manager.CarMeshPrefab = new GameObject("car");
	}

	[Fact]
	public void CarsAreSpreadAlongTheCellMoveAcrossItInALoopAndAreRecycled()
	{
		// An east-facing cell centred at z 30.
		stCell cell = new stCell { CellPosition = new Vector3(0, 0, 30), CellDirection = enCellDir.East };

		// After a 0.5-second frame and one update the three cars sit 2 apart at 27.9, 29.9 and
		// 31.9 with yaw 0.
		m_Manager.OnConstruct(3, cell);
		GameObject[] cars = PoolChildren();
		Assert.Equal(3, cars.Length);

		EngineHost.Frame(0.5f);
		m_Manager.OnUpdate();
		Assert.Equal(new[] { 27.9f, 29.9f, 31.9f }, cars.Select(c => (float)System.Math.Round(c.transform.position.z, 3)));
		Assert.All(cars, c => Assert.Equal(0f, c.transform.eulerAngles.y, 3));

		// Past the end of the cell a car is drawn once more, then starts again.
		for (int i = 0; i < 2; i++) m_Manager.OnUpdate();
		// Two more updates move the last car 0.9 each to 33.7, and the one after returns it to
		// 27.9.
		Assert.Equal(33.7f, cars[2].transform.position.z, 3);
		m_Manager.OnUpdate();
		Assert.Equal(27.9f, cars[2].transform.position.z, 3);

		// Destroying the manager deactivates all its cars.
		Object.Destroy(m_Manager.gameObject);
		Assert.All(cars, c => Assert.False(c.activeSelf));
	}

	[Theory]
	[InlineData(enCellDir.North)]
	[InlineData(enCellDir.South)]
	[InlineData(enCellDir.West)]
	public void CarsFaceTheWayTheyDrive(enCellDir direction)
	{
		// The car's horizontal movement between two updates must line up with its forward vector:
		// the dot product over the move's length is 1.
		m_Manager.OnConstruct(1, new stCell { CellDirection = direction });
		Transform car = PoolChildren()[0].transform;

		EngineHost.Frame(0.5f);
		m_Manager.OnUpdate();
		Vector3 start = car.position;
		m_Manager.OnUpdate();
		Vector3 moved = car.position - start;
		Vector3 facing = car.rotation * Vector3.forward;
		Assert.Equal(1f, (moved.x * facing.x + moved.z * facing.z) / moved.magnitude, 3);
	}
}

public class CameraAndWorldTests : EngineTest
{
	[Fact]
	public void SmoothFollowKeepsBehindAndAboveItsTargetAndLooksAtIt()
	{
		Transform target = new GameObject("target").transform;
		target.position = new Vector3(0, 0, 10);
		// After one 0.1-second frame the follower is 0.6 behind the target at z 9.4 and 1 high; 60
		// more frames raise it to 5.
		csSmoothFollow follow = Add<csSmoothFollow>();
		follow.target = target;

		Frames(1, 0.1f);
		Vector3 p = follow.transform.position;
		Assert.Equal(9.4f, p.z, 3);
		Assert.Equal(1f, p.y, 3);
		Frames(60, 0.1f);
		Assert.Equal(5f, follow.transform.position.y, 2);
		// Looking at the target from 0.6 back and 5 up gives a forward y of -5 over the root of
		// 0.36 plus 25.
		Vector3 toTarget = follow.transform.rotation * Vector3.forward;
		Assert.Equal(-5f / (float)System.Math.Sqrt(25.36), toTarget.y, 3);
	}

	[Fact]
	public void BillboardPlaneFacesTheCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		// The camera is 3 across and 4 up from the plane at the origin, so the plane's up axis
		// points at it: 3 and 4 over 5 give 0.6 and 0.8.
		camera.transform.position = new Vector3(3, 4, 0);
		BillboardPlane plane = Add<BillboardPlane>();

		Frames(1);
		Vector3 up = plane.transform.rotation * Vector3.up;
		Assert.Equal(0.6f, up.x, 3);
		Assert.Equal(0.8f, up.y, 3);
	}

	[Fact]
	public void MeshFloatBobsUnderItsParentAfterTwoSeconds()
	{
		Transform parent = new GameObject("parent").transform;
		parent.position = new Vector3(3, 0, 4);
		// Set at world y 1 under a parent at (3, 0, 4), the mesh stays put for 1.9 seconds; by 2.1
		// it takes the parent's x and z and bobs at 1 plus 0.02 times the sine of five times the
		// elapsed time.
		MeshFloat mesh = Add<MeshFloat>();
		mesh.transform.parent = parent;
		mesh.transform.position = new Vector3(0, 1, 0);

		Frames(19, 0.1f);
		Assert.Equal(0f, mesh.transform.position.x);
		Frames(2, 0.1f);
		Vector3 p = mesh.transform.position;
		Assert.Equal(3f, p.x);
		Assert.Equal(4f, p.z);
		Assert.Equal(1f + Mathf.Sin(2.1f * 5f) * 0.02f, p.y, 4);
	}
}
