/// <summary>
/// Power up types for the different power ups that can be picked up
/// </summary>
public enum PowerUpType
{
	/// <summary>
	/// Slow time power
	/// </summary>
	SlowTime,

	/// <summary>
	/// Coin multiplier power
	/// </summary>
	CoinMultiplier,

	/// <summary>
	/// Sprint power
	/// </summary>
	Sprint,

	/// <summary>
	/// Invincibility power
	/// </summary>
	Invincibility,

	/// <summary>
	/// Magnet power
	/// </summary>
	Magnet,

	/// <summary>
	/// Triple power
	/// </summary>
	TripleValue,
}
