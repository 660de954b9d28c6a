/// <summary>
/// Three named game states: Start, Page and Pause.
/// </summary>
public enum GameState { Start, Page, Pause }
