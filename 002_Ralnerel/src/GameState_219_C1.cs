/// <summary>
/// Idle followed by three scale phases: up, bounce and down.
/// </summary>
public enum GameState_219_C1
{
	Idle,
	ScaleUp,
	ScaleBounce,
	ScaleDown
}
