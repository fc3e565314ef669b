// The screen side that GameController_e108_w2_game1.SetPos places an object at.
public enum SetDirection
{
	Left,
	Right,
	Up,
	Down
}
