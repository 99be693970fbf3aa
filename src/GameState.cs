/// <summary>
/// Lists the game's screens; numbering starts at MENU = 1, so default(GameState), which is 0,
/// matches no member.
/// </summary>
public enum GameState
{
	MENU = 1,
	GAME_PLAY,
	LEVEL_COMPLETE,
	LEVEL_FAIL,
	SETTINGS,
	STORE_PAGE,
	LEVEL_SELECTION,
	OTHERS
}
