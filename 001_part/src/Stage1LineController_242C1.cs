/// <summary>
/// Draws the cut path as a growing yellow-to-red line. Start places vertex 0 at pointStar[0], and
/// each AddVertex appends the next pointStar position.
/// </summary>
public class Stage1LineController_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public UnityEngine.Transform[] pointStar;
	public UnityEngine.Color c1;
	public UnityEngine.Color c2;
	private int vertexCount;
	private UnityEngine.LineRenderer lineRenderer;
	public int lengthOfLineRenderer;
	
	public Stage1LineController_242C1 ()
	{
		c1 = UnityEngine.Color.yellow;
		c2 = UnityEngine.Color.red;
		lengthOfLineRenderer = 1;
	}
	
	public virtual void Start ()
	{
		lineRenderer = ((UnityEngine.LineRenderer) gameObject.GetComponent(typeof(UnityEngine.LineRenderer)));
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.01f, 0.01f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		lineRenderer.SetPosition(0, pointStar[0].position);
	}
	
	
	public virtual void Update ()
	{
        
	}
	
	public virtual void AddVertex ()
	{

		// Grows the count first, then sets the new last vertex. For example, from 1 vertex the
		// first call makes 2 and puts vertex 1 at pointStar[1], so pointStar needs one more entry
		// than the number of AddVertex calls.
		lineRenderer.SetVertexCount(lengthOfLineRenderer = (int)((float) lengthOfLineRenderer + 1f));
		lineRenderer.SetPosition((int)((float) lengthOfLineRenderer - 1f), pointStar[(int)((float) lengthOfLineRenderer - 1f)].position);
	}
	
	public virtual void Main ()
	{
	}
	
}
