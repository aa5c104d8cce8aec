using UnityEngine;

/// <summary>
/// The direction for each floor piece
/// </summary>
public enum enCellDir
{
	/// <summary>
	/// Values count up from 0 in declaration order. Inserting a member renumbers the ones after it,
	/// which changes stored enum values.
	/// </summary>
	North = 0,
	East,
	West,
	South,
	NorthSouth,
	EastWest,
	None
}

/// <summary>
/// The type for each of the floor pieces
/// </summary>
public enum enCellType
{
	/// <summary>
	/// Same as enCellDir: members are numbered by position from Run = 0.
	/// </summary>
	Run = 0,
	NonJump,
	JumpGap,
	JumpObstacle,
	DuckObstacle,
	LedgeLeft,
	LedgeRight,
	DuckJump,
	ChavBash,
	Corner,
	CornerLeft,
	CornerRight
}

/// <summary>
/// The theme of each of the floor pieces
/// </summary>
public enum enCellTheme
{
	NewYork = 0,
	Rome
}

public class CellProperties : MonoBehaviour
{
	/// <summary>
	/// The cell structure.
	/// </summary>
	public stCell Cell;

	/// <summary>
	/// The cell type.
	/// </summary>
	public enCellType Type;

	/// <summary>
	/// The cell theme.
	/// </summary>
	public enCellTheme Theme;
}
