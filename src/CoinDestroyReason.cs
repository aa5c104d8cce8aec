/// <summary>
/// Reasons for coin destruction.
/// </summary>
public enum CoinDestroyReason
{
	/// <summary>
	/// The default destroy reason
	/// </summary>
	DEFAULT = 0,

	/// <summary>
	/// Recycled the platform.
	/// </summary>
	RECYCLING_TILE = 1,

	/// <summary>
	/// The player picked the coin up.
	/// </summary>
	PLAYER_PICKUP = 2,

	/// <summary>
	/// Deleting all the coins from the level completely.
	/// </summary>
	DELETE_ALL = 3
}
