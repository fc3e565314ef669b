/*
 * Switches the crayon from automatic to player control and lets the player drag it to paint on
 * mainSketchColor through the Auto_3DPainter on cam. Start deactivates the auto controller object,
 * stops the crayonTopDraw tween, restores the crayon's collider, configures the painter and turns
 * painting on. Once a click hits anything, holding the button drags the crayon, and each drag
 * frame recomputes the paint offset for the painter.
 */
using UnityEngine;

public class e106_w3_game3_TouchController : MonoBehaviour {

	public GameObject crayonColor = null;
	public GameObject mainSketchColor = null;
	public Transform startCrayonPos = null;
	public Color paintColor;
	public Texture2D basePaintTex = null;
	public Texture2D brushTexture = null;
	public GameObject crayonTopDraw = null;
	public GameObject autoController = null;
	
	public bool isTouchMove = false;
	public bool isTouchEnable = true;

	public Camera cam = null;
	public float brushOpacity = 0.0f;

	Ray ray;
	RaycastHit hit;
	GameObject hitObj = null;
	int gamePlayNum = 0;

	Vector3 targetScreenPos = Vector3.zero; 
	Vector3 curScreenPos = Vector3.zero; 
	Vector3 curPos = Vector3.zero;
	Vector2 paintOffset = Vector2.zero;
	Vector2 scaleSize = Vector2.zero;
	// Use this for initialization
	void Start () {
		
		// Deactivating the auto controller stops its Update, so the painter no longer gets a stamp
		// request every frame.
		autoController.SetActive(false);
		iTween.Stop(crayonTopDraw);
		crayonColor.SetActive(true);
		crayonColor.collider.enabled = true;
		iTween.MoveTo(crayonColor, startCrayonPos.position, 0.1f);
		
		PaintSetting();
		EnablePaint(true);

	}
	
	void Update() 
	{
		if(Input.GetMouseButtonDown(0)&&isTouchEnable)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);

				// Any raycast hit starts dragging; the crayon-name check below only logs.
				isTouchMove = true;
				targetScreenPos = cam.WorldToScreenPoint(crayonColor.transform.position);

				

				if(crayonColor.name == hitObj.name)
				{
					Debug.Log("crayon touch  crayon touch");
				

				}
				else
				{

				}
			}
		}

		if (Input.GetMouseButton(0)&&isTouchMove) 
		{
			MoveCrayon();
		}

	}

	void MoveCrayon()
	{
		// Keeping the stored screen depth makes ScreenToWorldPoint place the crayon at the same
		// distance from the camera as when it was clicked.
		curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
		curPos = cam.ScreenToWorldPoint(curScreenPos);
		crayonColor.transform.position = curPos;
		crayonColor.collider.enabled = false;

		Vector2 screenSize = new Vector2(Screen.width, Screen.height);

		// The tip is taken as the crayon position plus (0.08, 0.12), and the offset is tip screen
		// position minus mouse position, recomputed every drag frame.
		Vector3 crayonPosition = cam.WorldToScreenPoint(new Vector3( crayonColor.transform.position.x + 0.08f, crayonColor.transform.position.y + 0.12f, targetScreenPos.z));
				
		paintOffset = new Vector2( -Input.mousePosition.x + crayonPosition.x, -Input.mousePosition.y + crayonPosition.y);
		// The painter's DetectPaintableTex shifts the mouse position by this offset before it
		// raycasts.
		cam.gameObject.GetComponent<Auto_3DPainter>().offSet = paintOffset;
	}
	
	void EnablePaint(bool able)
	{
		cam.gameObject.GetComponent<Auto_3DPainter>().enableTough = able;
	}

	/// <summary>
	/// offSet is left untouched here because MoveCrayon supplies it during dragging; brushTexture
	/// is set before Init, which reads its size.
	/// </summary>
	void PaintSetting()
	{
		cam.gameObject.GetComponent<Auto_3DPainter>().brushOpacity = brushOpacity;
		cam.gameObject.GetComponent<Auto_3DPainter>().brushTexture = brushTexture;
		cam.gameObject.GetComponent<Auto_3DPainter>().objectToBePainted = mainSketchColor;
		cam.gameObject.GetComponent<Auto_3DPainter>().baseTexture_Tex = basePaintTex;
		cam.gameObject.GetComponent<Auto_3DPainter>().colour = paintColor;
		cam.gameObject.GetComponent<Auto_3DPainter>().Init();
	}

}
