using UnityEngine;


public class EP211_C0_Food : MonoBehaviour {

	/**********************
	 * TouchFoodObj
	 **********************/
	public GameObject FoodObj;	
	/// <summary>
	/// The last path point gives the final rotation and scale; the whole path drives the movement.
	/// </summary>
	public Transform[] path;
	public GameObject Eff_Touch;
	public GameObject Eff_Touched;
	public float fMoveTime = 1.0f;
	public string strMoveEaseType = "easeInQuad";
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/**********************************
     * FoodObject가 타치 되었을  때
     **********************************/
	public void TouchStart(){
		Eff_Touch.SetActive(true);

	}
	//FoodObject 애니메이션 동작 실행
	public void TouchComplete(){
		Eff_Touch.SetActive(false);
		// The collider is turned off so the same food cannot be touched and counted twice.
		FoodObj.collider.enabled = false;
		if(Eff_Touched != null) Eff_Touched.SetActive(true);
		
		//FoodObject에 정의된 path에 따라서 TouchFoodObj 이동
		iTween.RotateTo(FoodObj, iTween.Hash("rotation", path[path.Length-1].transform,"time",fMoveTime,"easetype",strMoveEaseType));
		iTween.ScaleTo(FoodObj, iTween.Hash("scale", path[path.Length-1].transform,"time",fMoveTime,"easetype",strMoveEaseType));
		iTween.MoveTo( FoodObj, iTween.Hash("path", path, "time", fMoveTime,"easetype",strMoveEaseType));
	}
}
