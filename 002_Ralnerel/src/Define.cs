// Shared constants of the mini-games: the actors' action indexes.
public static class Define
{
	public enum eACTION_TYPE
	{
		ACTION_PRITEVIO_CLIMB_UP,
		ACTION_PRITEVIO_CLIMB_DOWN
	}
}
