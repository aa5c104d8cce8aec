/*
 * Moves one pedestrian character through its life in a cell. OnStart places and faces it.
 * OnUpdate, driven each frame by ChavManager, walks it along the cell's axis; once Smashed is set,
 * it instead flings the chav away, shrinks it and finally clears ChavActive. A pooled shadow
 * object is taken in OnStart, kept under the chav while active, and returned to the pool when the
 * smash ends. All movement goes through the Position property, so the cached vector and the
 * transform stay equal.
 */
using UnityEngine;


public class Chav : MonoBehaviour{

	private const float Speed = 1;
	private const float SmashSpeed = 7;
	private const float InitialSmashYSpeed = 2;
	private const float SmashYGravity = 2;

	private Vector3 _Position;
	private Transform _Transform;

	public enCellDir Direction;
	public bool ChavActive = false;
	public bool Smashed = false;
	
	float SmashYSpeed;
	float RandomSmashDirection = 0;

	public GameObject ShadowPrefab;
	private GameObject m_ShadowObject;
	private Transform m_ShadowTransform;
	private float m_SmashScale = 1f;

	private float m_SmashTime = 0;
	private Vector3 m_CurrentScale;

	public int index;

	/// <summary>
	/// The setter writes the transform and the cache together. Moving the transform directly would
	/// leave Position stale for the += updates below.
	/// </summary>
	public Vector3 Position{ 
		get{ return _Position; }
		set{ _Transform.position = value;_Position = value; }
	}

	void Awake()
	{
		// Cached here because OnStart and every Position write use it, so OnStart must run after
		// Awake.
		_Transform = transform;
	}

	public void OnStart(Vector3 position , enCellDir dir, int index)
	{
		float randDepth = Random.Range(-0.2f, 0.2f);
		// An index of 0 to 4, as ChavManager picks it, gives -3, -1.8, -0.6, 0.6 or 1.8. It is
		// added on the axis the chav walks along, while randDepth jitters the chav by up to 0.2 on
		// the other axis.
		float x = -3f + 1.2f * index;

		switch(dir)
		{
			case enCellDir.North: _Transform.rotation = Quaternion.Euler(0,0,0); position += new Vector3(randDepth, 0, x); break;
			case enCellDir.East: _Transform.rotation = Quaternion.Euler(0,90,0); position += new Vector3(x, 0, randDepth); break;
			case enCellDir.South: _Transform.rotation = Quaternion.Euler(0,180,0); position += new Vector3(randDepth, 0, x); break;
			case enCellDir.West: _Transform.rotation = Quaternion.Euler(0,270,0); position += new Vector3(x, 0, randDepth); break;
		}

		_Transform.localScale = new Vector3(1, 1, 1);
		RandomSmashDirection = Random.Range(-0.001f, 0.001f);
		Smashed = false;
		Direction = dir;

		Position = position;
		SmashYSpeed = InitialSmashYSpeed;

		if (animation.GetClip("run") != null)
			animation.Play("run");
		
		// Spawned far off-scene; SetShadowAtChavPosition moves it under the chav on the first
		// update.
		m_ShadowObject = PoolingManager.Create(ShadowPrefab, new Vector3(-10000, -10000, -10000), Quaternion.identity);
		m_ShadowTransform = m_ShadowObject.transform;

		GameData.ChavsSpawned ++;
		ChavActive = true;
		m_SmashScale = 1f;
		m_SmashTime = 0;

		// UpdateSmashedSize sets all three components before assigning this vector, so this zero
		// value is never shown.
		m_CurrentScale = Vector3.zero;
	}
	
	public void OnUpdate(ref float dt)
	{
		if (Smashed)
		{
			UpdateSmashedPosition(ref dt);
			UpdateSmashedSize(ref dt);
			SetInactiveAfterSmash();
		}
		else
		{
			UpdateWalkingPosition(ref dt);
		}

		// Checked after the branch, so on the frame the smash ends and the shadow is recycled, the
		// shadow is not moved again.
		if (ChavActive)
		{
			SetShadowAtChavPosition();
		}
	}

	void UpdateWalkingPosition(ref float dt)
	{
		// The chav stays put unless the player's current cell is a ChavBash cell that is not a
		// corner.
		if (GameData.PlayerCurrentCell.CellType != enCellType.ChavBash || GameData.PlayerCurrentCell.IsCorner())
		{
			return;
		}

		switch(Direction)
		{
			case enCellDir.North: Position += new Vector3(0,0,-Speed*dt); break;
			case enCellDir.East: Position += new Vector3(-Speed*dt,0,0); break;
			case enCellDir.South: Position += new Vector3(0,0,Speed*dt); break;
			case enCellDir.West: Position += new Vector3(Speed*dt,0,0); break;
		}
	}

	void UpdateSmashedSize(ref float dt)
	{
		m_SmashTime += dt;
		// Lerp clamps its parameter, so the scale falls from 1 to 0 over one second of smash time;
		// at 0.9 seconds it reaches 0.1.
		m_SmashScale = Mathf.Lerp(1, 0, m_SmashTime);
		m_CurrentScale.x = m_SmashScale;
		m_CurrentScale.y = m_SmashScale;
		m_CurrentScale.z = m_SmashScale;
		_Transform.localScale = m_CurrentScale;
	}

	void SetInactiveAfterSmash()
	{
		// A scale of 0.1 is reached after about 0.9 seconds. ChavManager then moves the chav to
		// its inactive list on its next pass.
		if (m_SmashScale <= 0.1f)
		{		
			ChavActive = false;
			SetShadowOffscreen();
		}
	}

	void UpdateSmashedPosition(ref float dt)
	{
		// Starting at 2 and losing 2 per second, the vertical speed stays upward for the first
		// second, though the chav is deactivated at about 0.9 seconds.
		SmashYSpeed -= SmashYGravity * dt;
		switch(Direction)
		{
			// The horizontal push is 7 plus the player's run speed, opposite to the walking
			// direction. The random sideways drift of at most 0.001 is added per frame, not scaled
			// by dt.
			case enCellDir.North: Position += new Vector3(RandomSmashDirection, SmashYSpeed * dt, (SmashSpeed + GameData.PlayerRunSpeed) * dt); break;
			case enCellDir.East: Position += new Vector3((SmashSpeed + GameData.PlayerRunSpeed) * dt, SmashYSpeed * dt, RandomSmashDirection); break;
			case enCellDir.South: Position += new Vector3(RandomSmashDirection, SmashYSpeed * dt, -(SmashSpeed + GameData.PlayerRunSpeed) * dt); break;
			case enCellDir.West: Position += new Vector3(-(SmashSpeed + GameData.PlayerRunSpeed) * dt, SmashYSpeed * dt, RandomSmashDirection); break;
		}
	}

	public void SetObjectInactive()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void SetShadowAtChavPosition()
	{
		if (m_ShadowTransform != null)
		{
			// Only x and z follow the chav, so the shadow stays at a fixed height while the chav
			// arcs upward.
			m_ShadowTransform.position = new Vector3(_Transform.position.x, 0.001f, _Transform.position.z);
		}
	}

	public void SetShadowOffscreen()
	{
		PoolingManager.Recycle(m_ShadowObject);
	}
}
