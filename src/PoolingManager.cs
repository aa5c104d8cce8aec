using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The Pooling Manager class is a singleton that handles the objects pooling in game
/// </summary>
public class PoolingManager : MonoBehaviour
{
	/// <summary>
	/// The pooling manager singleton
	/// </summary>
	static PoolingManager Manager;

	/// <summary>
	/// List of the pooling objects
	/// </summary>
	List<PooledObject> m_PooledObjects = new List<PooledObject>();

	/// <summary>
	/// Create the specified prefab.
	/// </summary>
	/// <param name="prefab">Prefab.</param>
	public static GameObject Create(GameObject prefab)
	{
		return Create(prefab, Vector3.zero);
	}

	/// <summary>
	/// Create the specified prefab and position
	/// </summary>
	/// <param name="prefab">Prefab.</param>
	/// <param name="position">Position.</param>
	public static GameObject Create(GameObject prefab, Vector3 position)
	{
		return Create(prefab, position, Quaternion.identity);
	}

	/// <summary>
	/// Create the specified prefab, position and rotation
	/// </summary>
	/// <param name="prefab">Prefab.</param>
	/// <param name="position">Position.</param>
	/// <param name="rotation">Rotation.</param>
	public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// Manager is set only in Awake, so every static call needs a PoolingManager in the scene
		// that has already woken; the last one to wake replaces it.
		return Manager.GetPrefabObject(prefab, position, rotation);
	}

	/// <summary>
	/// Recycle the specified GO.
	/// </summary>
	/// <param name="obj">Object.</param>
	public static void Recycle(GameObject obj)
	{
		if (obj == null)
			return;

		// Objects without a PooledObject component were not made by this pool and are destroyed
		// outright instead of kept.
		Manager.DestroyObject(obj);
	}

	/// <summary>
	/// Public Method This is used to Destroy everything on Quit.
	/// </summary>
	public static void _NUKE() {
		Manager._NUKEALL();
	}

	/// <summary>
	/// Init the singleton
	/// </summary>
	void Awake()
	{
		Manager = this;
	}

	#region Private Methods

	/// <summary>
	/// Gets an instantiated and placed pooled object
	/// </summary>
	/// <returns>The prefab object.</returns>
	/// <param name="prefab">Prefab.</param>
	/// <param name="position">Position.</param>
	/// <param name="rotation">Rotation.</param>
	private GameObject GetPrefabObject(GameObject prefab, Vector3 position, Quaternion rotation) {
		PooledObject poolObj = null;

		// Find Inactive Object
		poolObj = FindPrefabInPool(prefab);

		if (poolObj == null) {
			// Create New Object
			poolObj = CreateNewPrefabInPool(prefab);
		}

		if (poolObj != null) {
			// Active Object
			poolObj.Active = true;
			// The Active flag and the GameObject state change together, because FindPrefabInPool
			// reads only the flag when choosing an instance to reuse.
			poolObj.gameObject.SetActiveRecursively(true);
			if (poolObj.renderer != null) {
				poolObj.renderer.enabled = true;
			}

			// Update Position
			poolObj.gameObject.transform.position = position;
			// A reused instance keeps any other state it had when recycled, such as scale, so only
			// position and rotation are reset here.
			poolObj.gameObject.transform.rotation = rotation;

			return poolObj.gameObject;
		}

		// Reached only if CreateNewPrefabInPool returned null.
		return null;
	}

	/// <summary>
	/// Finds the prefab in the pool
	/// </summary>
	/// <returns>The prefab in pool.</returns>
	/// <param name="prefab">Prefab.</param>
	private PooledObject FindPrefabInPool(GameObject prefab)
	{
		// Find Inactive Object
		for (int i = 0; i < m_PooledObjects.Count; ++i)
		{
			PooledObject item = m_PooledObjects[i];
			// Only inactive entries are reused. Matching is by prefab reference, and the first
			// match in list order wins.
			if (item.Active)
				continue;

			if (item.prefab == prefab)
				return item;
		}

		return null;
	}
	
	/// <summary>
	/// Creates the new prefab in pool
	/// </summary>
	/// <returns>The new prefab in pool.</returns>
	/// <param name="prefab">Prefab.</param>
	private PooledObject CreateNewPrefabInPool(GameObject prefab )
	{
		// Create New Object
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		// This component marks the instance as owned by the pool, so Recycle deactivates it
		// instead of destroying it.
		PooledObject poolObj = obj.AddComponent<PooledObject>();
		poolObj.prefab = prefab;
		
		// Add to Pool
		m_PooledObjects.Add(poolObj);
		poolObj.transform.parent = transform;
		
		return poolObj;

	}

	/// <summary>
	/// Destroies the object.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void DestroyObject(GameObject obj)
	{
		if (obj != null)
		{
			PooledObject poolObj = obj.GetComponent<PooledObject>();
			if (poolObj != null) 
			{
				poolObj.Active = false;
				obj.SetActiveRecursively(false);
				if (obj.renderer != null)
				{
					obj.renderer.enabled = false;
				}
			}
			else
			{
				this._NUKEOBJECT(obj);
			}
		}
	}

	/// <summary>
	/// Deletes all of the pooled objects. this needs to be private.
	/// </summary>
	private void _NUKEALL() {
		// Walks backwards so that RemoveAt does not shift entries that have not been visited yet.
		for (int i=m_PooledObjects.Count-1; i>=0; --i) {
			Destroy(m_PooledObjects[i].gameObject);
			m_PooledObjects.RemoveAt(i);
		}
	}

	/// <summary>
	/// Nukes a single game object.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void _NUKEOBJECT(GameObject obj) {
		Destroy(obj);
	}

	#endregion

}
