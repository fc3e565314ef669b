/// <summary>
/// Serializable line tool setting holding one width, which starts at 1.
/// </summary>
[System.Serializable]
public class LineTool_e203_w2 
{

	public float width;

	public LineTool_e203_w2()
	{
		width = 1;
	}
}
