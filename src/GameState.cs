/// <summary>
/// Where the player is. The game starts in MainMenu; mainMenu shows the level select instead once
/// another state has been set.
/// </summary>
public class GameState {
	public enum _currentState {
		MainMenu,
		SelectLevel,
		PlayGame,
		Dead,
		Win,
	}

	public static _currentState m_currentState = _currentState.MainMenu;
}
