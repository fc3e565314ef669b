/// <summary>
/// Serializable brush settings; the constructor sets width 1 and spacing 10, leaving hardness 0.
/// </summary>
[System.Serializable]
public class BrushTool_e203_w2 
{

	public float width;
	public float hardness;
	public float spacing;

	public BrushTool_e203_w2()
	{
		width = 1;
		spacing = 10;
	}
}
