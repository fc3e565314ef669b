// The game world's shared settings: the language of the voiced comments and the last level's name.
public static class World
{
	public static int langIdx;
	public static string loadedLevelName = "";
}
