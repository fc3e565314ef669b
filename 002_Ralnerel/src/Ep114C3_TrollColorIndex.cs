/// <summary>
/// Static table shared by Ep114C3_ControllerGame, which writes a colour number per troll material
/// slot into colorIndex, and Ep114C3_TrollAutoPainter, which reads it. Four constants number the
/// colours 0 to 3.
/// </summary>
public class Ep114C3_TrollColorIndex : UnityEngine.MonoBehaviour
{
	public static int[] colorIndex;

	public static int COLOR_RED;

	public static int COLOR_YELLOW;

	public static int COLOR_GREEN;

	public static int COLOR_BLUE;

	private int count;

	static Ep114C3_TrollColorIndex()
	{
		Ep114C3_TrollColorIndex.colorIndex = new int[14];
		Ep114C3_TrollColorIndex.COLOR_RED = 0;
		Ep114C3_TrollColorIndex.COLOR_YELLOW = 1;
		Ep114C3_TrollColorIndex.COLOR_GREEN = 2;
		Ep114C3_TrollColorIndex.COLOR_BLUE = 3;
	}

	private void Start()
	{
	}
}
