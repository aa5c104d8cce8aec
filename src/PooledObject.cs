using UnityEngine;

/// <summary>
/// Marks an instance as owned by the PoolingManager, with the prefab it was made from.
/// </summary>
public class PooledObject : MonoBehaviour
{
	public bool Active;
	public GameObject prefab;
}
