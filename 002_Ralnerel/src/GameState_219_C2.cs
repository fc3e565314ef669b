/// <summary>
/// Idle plus show, standing, hide, move and clear states.
/// </summary>
public enum GameState_219_C2
{
	Idle,
	Show,
	Standing,
	Hide,
	Move,
	Clear
}
