/*
 * Lets the object carrying this component drag a coloured line between matching points. While
 * idle, touching BluePoint, PinkPoint, RedPoint or YellowPoint starts a line of that colour from
 * the point to this object, and Update redraws it each frame. Touching a different point with the
 * same name hides both points of that colour and reports the name and the success to
 * gameController. Half a second later, SuccessAction ends the line and calls
 * gameController.SuccessAction. DefaultSetLine collapses the line onto this object, and DeleteLine
 * destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class DrawLineProcess_222C2 : MonoBehaviour {
	
	public GameController2_222C2 gameController;
	
	public GameObject[] bluePoint;
	public GameObject[] pinkPoint;
	public GameObject[] redPoint;
	public GameObject[] yellowPoint;
	
	public GameObject line;
	
	public GameObject dragSound;
	
	private Color colorBlue=Color.blue;
	private Color colorPink=Color.magenta;
	private Color colorRed=Color.red;
	private Color colorYellow=Color.yellow;
	

	
	private GameObject lineStartObject;
	private GameObject lineEndObject;
	
	private bool lineDrawMode;
	private LineRenderer lineRenderer;
	
	/// <summary>
	/// Setup_LineRenderer must run first so that the GetComponent lookup below finds the renderer
	/// it has just added.
	/// </summary>
	public void Start () {
		Setup_LineRenderer();
		lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
	}
	
	public void Update () {
		if(lineDrawMode==true)
			Draw_Line();
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(lineDrawMode==false)//--------> 判斷是否為HOLD狀態
		{
			string hitObject=other.gameObject.name.ToString();
			// Only these four names start a line; touching any other collider while idle is
			// ignored.
			switch(hitObject)
			{
			case "BluePoint":
				lineRenderer.SetColors(colorBlue,colorBlue);
				lineStartObject=other.gameObject;
				lineEndObject=this.gameObject;
				lineDrawMode=true;
				
				dragSound.SetActive(lineDrawMode);
				
				// Clears the controller's success flag, so releasing before this line is completed
				// counts as a failure.
				gameController.ReSetSuccessBoolean();
				break;
			case "PinkPoint":
				lineRenderer.SetColors(colorPink,colorPink);
				lineStartObject=other.gameObject;
				lineEndObject=this.gameObject;
				lineDrawMode=true;
				
				dragSound.SetActive(lineDrawMode);
				
				gameController.ReSetSuccessBoolean();
				break;
			case "RedPoint":
				lineRenderer.SetColors(colorRed,colorRed);
				lineStartObject=other.gameObject;
				lineEndObject=this.gameObject;
				lineDrawMode=true;
				
				dragSound.SetActive(lineDrawMode);
				
				gameController.ReSetSuccessBoolean();
				break;
			case "YellowPoint":
				lineRenderer.SetColors(colorYellow,colorYellow);
				lineStartObject=other.gameObject;
				lineEndObject=this.gameObject;
				lineDrawMode=true;
				
				dragSound.SetActive(lineDrawMode);
				
				gameController.ReSetSuccessBoolean();
				break;
			}
		}
		else
		{
			// Success only when the touched point has the same name as the start point and is
			// not the starting point itself.
			if(other.gameObject!=lineStartObject && string.Equals(lineStartObject.name.ToString(),other.gameObject.name.ToString()))//-----> 判斷是否畫到線
			{
				// The end now sits on the matched point, so Draw_Line holds the line between the
				// two points until SuccessAction runs.
				lineEndObject=other.gameObject;
				
				gameController.SuccessItemName(other.gameObject.name.ToString());//---->gameController
				
				gameController.SetSuccessBoolean();//--->gameController
				
				string hitObject=other.gameObject.name.ToString();
				switch(hitObject)
				{
				case "BluePoint":
					// Each colour array needs at least two entries; hiding both points stops them
					// from triggering again.
					bluePoint[0].SetActive(false);
					bluePoint[1].SetActive(false);
					break;
				case "PinkPoint":
					pinkPoint[0].SetActive(false);
					pinkPoint[1].SetActive(false);
					break;
				case "RedPoint":
					redPoint[0].SetActive(false);
					redPoint[1].SetActive(false);
					break;
				case "YellowPoint":
					yellowPoint[0].SetActive(false);
					yellowPoint[1].SetActive(false);
					break;
				}
				
				// The 0.5 second delay leaves the finished line visible before it is reset.
				Invoke("SuccessAction",0.5f);
			}
		}
	}
	
	public void Draw_Line ()
	{
		lineRenderer.SetPosition(0, lineStartObject.gameObject.transform.position);
		lineRenderer.SetPosition(1, lineEndObject.gameObject.transform.position);
	}
	
	public void Setup_LineRenderer ()
	{
		LineRenderer line=(LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		
		line.material = new Material(Shader.Find("Particles/Additive"));
		line.SetColors(colorBlue,colorBlue);
		line.SetWidth(0.06f, 0.06f);
		// Index 0 follows lineStartObject and index 1 follows lineEndObject.
		line.SetVertexCount(2);
	}
	
	public void SuccessAction ()
	{
		lineDrawMode=false;
		dragSound.SetActive(lineDrawMode);
		// Update stops calling Draw_Line once lineDrawMode is false, so the cleared start is not
		// read.
		lineStartObject=null;
		
		gameController.SuccessAction();
	}

	public void DefaultSetLine ()
	{
		lineDrawMode=false;
		dragSound.SetActive(lineDrawMode);
		// With both ends on this object, the line has zero length until the next point is touched.
		lineStartObject=this.gameObject;
		lineEndObject=this.gameObject;
		
		Draw_Line();
	}

	public void DeleteLine ()
	{
		// lineRenderer was added to this object, so this destroys the object itself.
		Destroy(this.lineRenderer.gameObject);
	}
}
