/// <summary>
/// Game states for the game state machine
/// </summary>
public enum GameState
{
	/// <summary>
	/// Menu states are numbered from 0, followed by the in-game states.
	/// </summary>
	MainMenu = 0,
	MenuStatistics,
	MenuOptions,
	MenuStore,
	MenuCharacterSelect,
	MenuMoreCoins,

	Playing,
	Pause,
	Death
}
