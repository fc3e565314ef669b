/// <summary>
/// Serializable stroke settings: an enabled flag left false and a width starting at 1.
/// </summary>
[System.Serializable]
public class Stroke_e203_w2 
{

	public bool enabled;
	public float width;

	public Stroke_e203_w2()
	{
		width = 1;
	}
}
