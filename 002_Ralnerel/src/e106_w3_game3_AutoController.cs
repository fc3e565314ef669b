/*
 * Animates a crayon along looping iTween paths and makes the Auto_3DPainter on cam stamp paint
 * every frame wherever crayonTopDraw is. Start snaps both objects to the start position, starts
 * the path tweens, then fills in the painter's fields and calls its Init. Update sets autoEnable
 * each frame, so the painter stamps once per frame. After toTalAutoTime seconds it hides
 * outLineColor and restarts that timer.
 */
using UnityEngine;

public class e106_w3_game3_AutoController : MonoBehaviour {

	public GameObject crayonColor = null;
	public Transform startCrayonPos = null;
	public GameObject crayonTopDraw = null;
	public GameObject firstPath = null;
	public GameObject crayonPath = null;
	public GameObject outLineColor = null;
	public Camera cam = null;
	public float brushOpacity = 0.0f;
	public Color paintColor;
	public Texture2D basePaintTex = null;
	public Texture2D brushTexture = null;
	
	public float autoPaintingTime = 0.0f;
	public float toTalAutoTime = 0.0f;

	bool areaCheck = false;
	bool proceed = false;
	
	Vector3 targetScreenPos = Vector3.zero; 
	Vector3 curScreenPos = Vector3.zero; 
	Vector3 curPos = Vector3.zero;
	Vector2 paintOffset = Vector2.zero;
	Vector2 scaleSize = Vector2.zero;

	float checkTime = float.MaxValue;
	float autoCheckTime = float.MaxValue;
    
    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
    
    void SetAutoCheckTimeNow()
    {
        autoCheckTime = Time.time;
    }

	// Use this for initialization
	void Start () {

		crayonColor.SetActive(true);
		outLineColor.SetActive(true);
		iTween.MoveTo(crayonColor, startCrayonPos.position, 0.1f);
		iTween.MoveTo(crayonTopDraw, startCrayonPos.position, 0.1f);


		SetAutoCheckTimeNow();
		AutoPainting();
		AutoPaintSetting();
		SetCheckTimeNow();
	}


	void Update () {

		// checkTime is first set at the end of Start, so the outline is hidden toTalAutoTime
		// seconds after that and again each period.
		if(Time.time > (checkTime+toTalAutoTime))
		{
			Debug.Log("waitAction");
			outLineColor.SetActive(false);
			SetCheckTimeNow();
		}

		if(Time.time > (autoCheckTime+0.15f))
		{
			SetAutoCheckTimeNow();
		}

		AutoCrayonPositonSend();
	}

	void AutoPainting ()
	{
		crayonColor.collider.enabled = false;
		CrayonAutoAini();

		
	}

	void AutoCrayonPositonSend()
	{
		// Auto_3DPainter clears autoEnable after each stamp, so setting it every frame gives one
		// stamp per frame.
		cam.gameObject.GetComponent<Auto_3DPainter>().autoEnable = true;
	}

	void AutoPaintSetting()
	{
		Vector2 screenSize = new Vector2(Screen.width, Screen.height);
		float xationX = (float)(screenSize.x / 34.2144317951);
		float xationY = (float)(screenSize.y / 12.1224122412);

		paintOffset = new Vector2(xationX, xationY);
		paintOffset = new Vector2(-35.54f, -55.55f);

		
		// All fields are assigned before Init, which reads brushTexture and baseTexture_Tex.
		cam.gameObject.GetComponent<Auto_3DPainter>().brushOpacity = brushOpacity;
		cam.gameObject.GetComponent<Auto_3DPainter>().brushTexture = brushTexture;
		cam.gameObject.GetComponent<Auto_3DPainter>().objectToBePainted = outLineColor;
		cam.gameObject.GetComponent<Auto_3DPainter>().baseTexture_Tex = basePaintTex;
		cam.gameObject.GetComponent<Auto_3DPainter>().colour = paintColor;
		cam.gameObject.GetComponent<Auto_3DPainter>().offSet = paintOffset;
		cam.gameObject.GetComponent<Auto_3DPainter>().Init();
	}
	
	void CrayonAutoAini()
	{
		// Both arrays are filled in one loop bounded by firstPath's child count, so crayonPath
		// needs at least that many children.
		Transform[] firstPathTemp = new Transform[firstPath.transform.childCount];
		Transform[] secondPathTemp = new Transform[crayonPath.transform.childCount];
		
		for(int i = 0; i < firstPathTemp.Length; i++)
		{
			firstPathTemp[i] = firstPath.transform.GetChild(i);
			secondPathTemp[i] = crayonPath.transform.GetChild(i);
		}
		
		// The two objects follow their paths with linear easing and loop forever, each lap taking
		// autoPaintingTime seconds.
		iTween.MoveTo(crayonColor, iTween.Hash("path", secondPathTemp, "time", autoPaintingTime, "looptype", "loop", "easetype", "linear"));
		iTween.MoveTo(crayonTopDraw, iTween.Hash("path", firstPathTemp, "time", autoPaintingTime, "looptype", "loop", "easetype", "linear"));
	}
	
}
