/// <summary>
/// Serializable eraser settings whose constructor starts width and hardness at 1.
/// </summary>
[System.Serializable]
public class EraserTool_e203_w2 
{

	public float width;
	public float hardness;

	public EraserTool_e203_w2()
	{
		width = 1;
		hardness = 1;
	}
}
