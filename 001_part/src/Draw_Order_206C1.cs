/*
 * Runs a connect-the-dots round in which the player drags a line from each star point to the next,
 * in array order. Start picks one of two narrators, puts both line ends on starPoints[0] and shows
 * an intro dialog. Update then feeds UserInput_Listener while isTouchEnable holds. During a drag
 * the end point follows the cursor, and Range_Checker advances iter each time the end point
 * reaches the next point. After the last point, input is turned off and chained Invoke calls run
 * FinishDraw and then Ending. PlayWaitDialog gives idle hints: it reschedules itself, and each
 * press and the ending cancel it.
 */
using UnityEngine;

[System.Serializable]
public class Draw_Order_206C1 : MonoBehaviour
{

	public GameController_206C1 game_Controller;
	public string game_name; 

	public GameObject[] star_zoom;
	public GameObject startLinePoint;
	public GameObject endLinePoint;
	public GameObject[] starPoints;
	public GameObject[] starLines;
	public Camera targetCamera;
	public GameObject[] dialog_PritevioCounter;
	public GameObject[] dialog_BootsCounter;
	public GameObject[] dialog_PritevioStart;
	public GameObject[] dialog_BootsStart;
	public GameObject dialog_Complete;
	public GameObject[] dialog_PritevioWait;
	public GameObject[] dialog_BootsWait;
	public GameObject sound_Good;
	public GameObject sound_Bad;
	public GameObject sound_Complete;
	public GameObject sound_Drag;
	public GameObject Pritevio;
	public GameObject Boots;
	public GameObject starEffect;
	public GameObject completeEffect;
	public bool isTouchEnable;
	public LineRenderer lineRenderer;

	/// <summary>
	/// 0 selects the Pritevio dialog arrays and 1 selects the Boots ones; any other value shows
	/// nothing.
	/// </summary>
	private int narrator;
	/// <summary>
	/// Index of the star point the line currently starts from. It runs from 0 to 4 and also indexes
	/// starLines and the counter dialogs.
	/// </summary>
	private int iter = 0;
	private Ray ray;
	private bool onMouseDrag;

	public virtual void Start(){
		Select_Narrator();
		reSet_LinePoint (iter);
		Setup_LineRenderer();
		Invoke("PlayWaitDialog" , 15);
		Intro_Dialog();
	}
	
	public virtual void Update(){
		if(isTouchEnable){
			UserInput_Listener();
		}
	}

	public virtual void Intro_Dialog()
	{
		switch(narrator){
			case 0:{
				int _stage = game_Controller.Get_Stage();
				// Stage 1 always shows the first start dialog, and stage 2 shows a random one from
				// index 1 up. Any other stage leaves input disabled.
				if(_stage == 1){
					dialog_PritevioStart[0].SetActive(true);
					isTouchEnable = true;
				}else if(_stage == 2){
					dialog_PritevioStart[Random.Range(1, dialog_PritevioStart.Length)].SetActive(true);
					isTouchEnable = true;
				}
			}
			break;
			case 1:{
				int _stage = game_Controller.Get_Stage();
				if(_stage == 1){
					dialog_BootsStart[0].SetActive(true);
					isTouchEnable = true;
				}else if(_stage == 2){
					dialog_BootsStart[Random.Range(1, dialog_BootsStart.Length)].SetActive(true);
					isTouchEnable = true;
				}
			}
			break;
			default:
			break;
		}
	}

	public virtual void Select_Narrator() {
		// Random.Range with int bounds excludes the maximum, so this yields 0 or 1.
		narrator = Random.Range(0,2); //randomize
	}

	public virtual void UserInput_Listener()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// Only a press while still on the first point plays counter dialog 0. Later counter
			// dialogs come from Range_Checker.
			if (iter <= 0)
				PlayCounterDialog(iter);
			onMouseDrag = true;
			if (iter < 4)
				sound_Drag.SetActive(true);
			CancelInvoke("PlayWaitDialog");
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			onMouseDrag = false;
			sound_Drag.SetActive(false);
			Goto_EndLInePoint();
			// Each release restarts the 10 s hint timer that the press cancelled.
			Invoke("PlayWaitDialog" , 10);
		}
		
		if (onMouseDrag){
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			// The ray's origin serves as the cursor's world position; Set_EndLinePoint then keeps
			// the end point's own z.
			Set_EndLinePoint(ray.origin);
			Range_Checker();
		}
	
		Draw_Line();
	}
	
	public virtual void reSet_LinePoint(int i)
	{ //re-position the linepoint starting position
		startLinePoint.gameObject.transform.position = starPoints[i].gameObject.transform.position;
		endLinePoint.gameObject.transform.position = starPoints[i].gameObject.transform.position;
	}
	
	public virtual void Set_EndLinePoint(Vector3 tPos) { //Set the endlinepoint position
		tPos.z = endLinePoint.gameObject.transform.position.z;
		endLinePoint.gameObject.transform.position = tPos;
	}
	
	public virtual void Goto_EndLInePoint(){ //reset the line endpoint
		if(!Ignore_Bad_Sound())
			sound_Bad.SetActive(true);
		// The loose end is tweened back to the start point over 0.5 s, so a drag that falls short
		// leaves no stray segment.
		iTween.MoveTo(endLinePoint.gameObject, startLinePoint.gameObject.transform.position, 0.5f);
	}
	
	public virtual void Draw_Line()
	{ //Draw the line with the linerenderer component
		lineRenderer.SetPosition(0, startLinePoint.gameObject.transform.position);
		lineRenderer.SetPosition(1, endLinePoint.gameObject.transform.position);
	}
	
	public virtual void Setup_LineRenderer() {
		lineRenderer = this.GetComponent(typeof(LineRenderer)) as LineRenderer;
	}
	
	public virtual void Range_Checker() {
		// Example: with iter at 2, the end point is tested against starPoints[3]. Once iter
		// reaches 4, _iter is 5 and the round finishes.
		int _iter = iter + 1;
		if (_iter < 5)
		{
			float _range;
			_range = Vector3.Distance (starPoints [_iter].gameObject.transform.position, endLinePoint.gameObject.transform.position);
			// Within 0.1 units the segment counts as done. Next_StarPoint raises iter first, so
			// the dialog, effect and zoom below all use the newly reached point.
			if (_range <= 0.1f) {
				sound_Good.SetActive (true);
				Next_StarPoint (iter);
				PlayCounterDialog (iter);
				CreateStarEffect (starPoints [iter].gameObject.transform.position, "star");
				star_zoom [_iter].gameObject.SendMessage ("StartZoomAction");
			}
		}
		else
		{
			lineRenderer.enabled = false;
			sound_Drag.SetActive(false);
			SetFinishDraw ();
		}
	}
	
	public virtual bool Ignore_Bad_Sound() {
		float _range;
		_range = Vector3.Distance(starPoints[iter].gameObject.transform.position, endLinePoint.gameObject.transform.position);
		// Returns true when the end point is within 0.07 of the current start point, meaning the
		// line was barely pulled out, so no bad sound plays.
		return _range > 0.07f ? false : true;
	}

	public virtual void CreateStarEffect(Vector3 v, string s)
	{
		if (s == "star")
		{
			GameObject _instance = (GameObject)Instantiate (starEffect, v, Quaternion.identity);
			_instance.SetActive (true);
			UnityEngine.Object.Destroy (_instance, 2f);
		}
		else if(s == "finish")
		{
			GameObject _instance = (GameObject)Instantiate (completeEffect, v, Quaternion.identity);
			sound_Complete.SetActive(true);
			// Pins the end point onto the last star point so the final segment ends exactly there.
			endLinePoint.gameObject.transform.position = starPoints[starPoints.Length-1].gameObject.transform.position; 
			sound_Drag.SetActive(false);
			_instance.SetActive (true);
			UnityEngine.Object.Destroy (_instance, 1f);
		}
	}
	
	public virtual void PlayCounterDialog(int i){ //PLay narrator dialog sound
		switch(narrator){
			case 0:{
				dialog_PritevioCounter[i].SetActive(true);
			}
			break;
			
			case 1:{
				dialog_BootsCounter[i].SetActive(true);
			}
			break;
			default:
			break;
		}
	}
	
	public virtual void Next_StarPoint(int i){ //Relocate the Star point to Next Point
		starLines[iter].SetActive(true);
		// Both line ends move to point i+1 before iter catches up, so callers must pass the
		// current iter.
		reSet_LinePoint(++i);
		iter++;
	}
	
	public virtual void SetFinishDraw(){
		// Disabling input stops Update from reaching the finish branch of Range_Checker again
		// while the delayed calls are pending.
		isTouchEnable = false;
		Invoke("FinishDraw" , 0.7f);
	}
	
	public virtual void FinishDraw(){
		sound_Good.SetActive(true);
		starLines[starLines.Length-1].SetActive(true);
		Invoke("Ending" , 2);
	}
	
	public virtual void Ending(){
		// game_name is stored under a fixed PlayerPrefs key, so it persists across sessions.
		PlayerPrefs.SetString("play_star_206C1", game_name);
		CancelInvoke("PlayWaitDialog");
		Swap_Shader();
		Remove_Line();
		CreateStarEffect (completeEffect.gameObject.transform.position, "finish");
		dialog_Complete.SetActive(true);
	}
	
	public virtual void Swap_Shader() { //swaping shader between basic to alpha coz target object is interrupting the zoomed star
		Shader _shader = Shader.Find("Unlit/Transparent");
		this.renderer.material.shader = _shader;
	}
	
	public virtual void Remove_Line()
	{
		foreach(GameObject _go in starLines){
			_go.SetActive(false);
		}
	}

	public virtual void PlayWaitDialog(){
		switch(narrator){
			case 0:{
				dialog_PritevioWait[ Random.Range(0,dialog_PritevioWait.Length) ].SetActive(true);
			}
			break;
			
			case 1:{
				dialog_BootsWait[ Random.Range(0,dialog_BootsWait.Length) ].SetActive(true);
			}
			break;
		}
		// The method reschedules itself, so hints repeat every 10 s until cancelled.
		Invoke("PlayWaitDialog" , 10);
	}
}
