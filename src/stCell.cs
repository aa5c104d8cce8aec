using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One floor piece of the track: where it stands, which way it runs, its type and its coins.
/// </summary>
public class stCell
{
	public Vector3 CellPosition;
	public enCellDir CellDirection;
	public enCellType CellType;
	public List<Coin> m_Coins = new List<Coin>();

	public bool IsCorner()
	{
		return CellType == enCellType.Corner || CellType == enCellType.CornerLeft || CellType == enCellType.CornerRight;
	}
}
