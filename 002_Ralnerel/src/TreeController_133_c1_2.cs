/*
 * Handles one quiz tree: it shows or hides its wait state and collider, plays the fail effect, and
 * on success tweens its twig and hands its zoom transform to the game controller. BirdMoving flies
 * the little bird along the path's numbered points in reverse order.
 */
using UnityEngine;

public class TreeController_133_c1_2 : MonoBehaviour 
{
	public GameController_133_c1_2 gameCon;
	public GameObject zoomParent;
	public Transform trans_zoom;
	public GameObject waitObject;
	public GameObject twig;
	public Vector3 angle;

	public float rotateSpeed = 1.0f;
	public GameObject leafSound;
	public GameObject leafEff;
	
	public GameObject littleBird;
	public GameObject nest;
	public GameObject motherBird;
	
	float moveTime = 0.8f;
	public GameObject littleBirdMoving;

	[HideInInspector]
	public Quaternion originRot;

	public GameObject pathParent;

	public GameObject getBirdSound;//새끼한테 가는 소리
	// Use this for initialization
	void Start () 
	{
		// Stores the twig's starting rotation.
		originRot = twig.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void ShowWaitObject()
	{
		// Turns this tree's collider on so the controller's raycast can select it.
		collider.enabled = true;
		waitObject.SetActive (true);
		if(motherBird != null)
		{
			motherBird.SetActive (true);
			nest.SetActive (true);
		}
	}
	void InvisivleWaitObject()
	{
		collider.enabled = false;
		waitObject.SetActive (false);
	}
	void FailAction()
	{
		Debug.Log("fail : " + this.gameObject);
		leafEff.SetActive (true);
	} 
	void RotateTwig()
	{	
		leafSound.SendMessage("ActionStart");
		// rotateSpeed is passed as the tween time in seconds.
		ITweenRotate (twig, angle, rotateSpeed,0.0f);
		ZoomPositionSet ();
	}
	void RotateOrigin()
	{
		Vector3 backAngle = Vector3.zero;
		backAngle.x = -50;
		backAngle.z = -10;
		// Rotates the twig back to x -50, z -10 over one second, not to the stored originRot.
		ITweenRotate (twig, backAngle, 1.0f, 0.0f);

	}

   public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
   {
      iTween.RotateTo
      (
         v_obj,
         iTween.Hash
         (
            "x", v_angle.x, 
            "y", v_angle.y, 
            "z", v_angle.z, 
            "easeType", iTween.EaseType.linear, 
            "time", v_time, 
            "delay", v_delay,
            "oncomplete", v_fName,
            "oncompletetarget", v_fTarget
         )
      );
   }
   public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
   {
      iTween.RotateTo
      (
         v_obj,
         iTween.Hash
         (
            "x", v_angle.x, 
            "y", v_angle.y, 
            "z", v_angle.z, 
            "easeType", iTween.EaseType.linear, 
            "time", v_time, 
            "delay", v_delay
         )
      );
   }
	void BirdMoving ()
	{
		Vector3[] path = new Vector3[pathParent.transform.childCount];
		for (int i = 0; i < path.Length; i++)
		{
			// Names are taken from the highest down: with three children the path is "3", "2",
			// "1".
			string numToStr = (path.Length-i).ToString();
			path [i] = pathParent.transform.FindChild (numToStr).position;
		}
		getBirdSound.SendMessage("ActionStart");
		iTween.MoveTo(littleBird, iTween.Hash("path", path,"time", moveTime,"easetype", "linear",
		                                      "oncomplete","NextScene","oncompletetarget",this.gameObject));
	}	
	void ZoomPositionSet()
	{
		// The zoom transform is reparented and then given to the controller, whose MoveCamTree
		// tweens the camera to its position.
		trans_zoom.parent = zoomParent.transform;
		gameCon.zoomPosForTree = trans_zoom;
		
	}
}
