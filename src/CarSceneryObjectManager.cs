/*
 * Runs a set of pooled car meshes in a loop across one map cell. OnConstruct takes the meshes from
 * PoolingManager, turns them to the cell's direction and staggers their timers. OnUpdate advances
 * each timer and turns it into a position along the cell. OnDestroy returns the meshes to the
 * pool. The cell is stored once at construction and read by every position update, and OnUpdate
 * and OnDestroy return at once until OnConstruct has filled the array.
 */
using UnityEngine;

public class CarSceneryObject
{
	public GameObject Mesh;
	public float Rotation;
	public float Speed = 1f;
	public float Timer;

	public CarSceneryObject(GameObject mesh)
	{
		Mesh = mesh;
	}
}

public class CarSceneryObjectManager : MonoBehaviour
{
	public GameObject CarMeshPrefab;
	private CarSceneryObject[] m_CarMeshes;
	private stCell CurrentCell;

	public void OnConstruct(int numCars, stCell cell)
	{
		CurrentCell = cell;

		m_CarMeshes = new CarSceneryObject[numCars];
		for (int i = 0; i < numCars; i++)
		{
			m_CarMeshes[i] = new CarSceneryObject(PoolingManager.Create(CarMeshPrefab));
			// At 0.3 per second a car takes about 3.3 seconds to cross the cell.
			m_CarMeshes[i].Speed = 0.3f;
			// SetCarPosition moves North and South cars along x and East and West cars along z,
			// and the yaw here is picked per direction to match.
			switch(cell.CellDirection)
			{
				case enCellDir.North:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,90f,0);
				break;
				case enCellDir.South: 
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,270,0);
				break;
				case enCellDir.East: 
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,0,0);
				break;
				case enCellDir.West:
					m_CarMeshes[i].Mesh.transform.rotation = Quaternion.Euler(0,180,0);
				break;
			}
			
			// Timers start evenly spaced over 0 to 1. With numCars 4 they are 0, 0.25, 0.5 and
			// 0.75, so the cars sit a quarter cell apart. A numCars of 0 leaves an empty array.
			m_CarMeshes[i].Timer = i * (1f/numCars);
		}
	}

	public void OnUpdate()
	{
		if (m_CarMeshes == null)
			return;

		for (int i = 0; i < m_CarMeshes.Length; i++)
		{
			CarSceneryObject c = m_CarMeshes[i];
			c.Timer += c.Speed* Time.deltaTime;

			SetCarPosition(c);

			// Position is set before the wrap, so on the frame the timer passes 1 the car is drawn
			// just past the far edge. The reset then drops any excess, and the car starts again
			// from the near edge.
			if (c.Timer >= 1f)
			{
				c.Timer = 0f;
			}
		}
	}

	void SetCarPosition(CarSceneryObject car)
	{
		Vector3 pos = CurrentCell.CellPosition;

		// Maps Timer 0..1 onto minus half to plus half a cell. With CellSpacing 6, Timer 0 gives
		// -3, 0.5 gives 0 and 1 gives +3.
		float offset = car.Timer * GameConstants.CellSpacing - GameConstants.CellSpacing / 2;

		switch(CurrentCell.CellDirection)
		{
			case enCellDir.North: pos.x += offset; break;
			case enCellDir.South: pos.x -= offset; break;
			case enCellDir.East: pos.z += offset; break;
			case enCellDir.West: pos.z -= offset; break;
		}

		car.Mesh.transform.position = pos;
	}

	/// <summary>
	/// Unity calls this when the component is destroyed. The null guard covers a manager that was
	/// never constructed, and clearing the array makes a second call do nothing.
	/// </summary>
	public void OnDestroy()
	{
		if (m_CarMeshes == null)
			return;

		for (int i = 0; i < m_CarMeshes.Length; i++)
		{
			PoolingManager.Recycle(m_CarMeshes[i].Mesh);
			m_CarMeshes[i] = null;
		}
		m_CarMeshes = null;
	}

}
