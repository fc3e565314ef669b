/*
 * Draws a line through the pointStar transforms one vertex at a time. Start sets the colors, a
 * 0.001 width and the first vertex at pointStar[0], and each AddVertex appends the next star. For
 * example, after Start the count is 1; one AddVertex makes it 2, with vertex 1 at pointStar[1].
 */
using UnityEngine;

[System.Serializable]
public class ep236_C1_Game02LineRenderer : MonoBehaviour
{
	
	public Transform[] pointStar; 
	public Color c1 = Color.yellow;  
	public Color c2 = Color.red;  
	private int vertexCount;
	private LineRenderer lineRenderer; 
	public int lengthOfLineRenderer = 1;
	
	
	// Use this for initialization
	virtual public void Start ()
	{
		lineRenderer = gameObject.GetComponent(typeof(LineRenderer)) as LineRenderer; 
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth (0.001f, 0.001f);
		// Start positions only vertex 0, so any higher starting count leaves the other vertices at
		// their default positions.
		lineRenderer.SetVertexCount(lengthOfLineRenderer); 
		lineRenderer.SetPosition(0, pointStar[0].position);
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
		
	}
	
	virtual public void AddVertex ()
	{
		// pointStar needs an entry for every vertex index that gets added.
		lineRenderer.SetVertexCount( ++lengthOfLineRenderer); 
		lineRenderer.SetPosition(lengthOfLineRenderer - 1, pointStar[lengthOfLineRenderer - 1].position);
	}
	
	virtual public void Main ()
	{
		
	}
}
