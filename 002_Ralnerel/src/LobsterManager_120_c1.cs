/*
 * Plays the lobster's cut along a net. SettingNet reads four child points of the net transform,
 * and after a second the lobster appears at point 0, tweens through points 1 and 2, then leaves to
 * point 3. Each arrival chains through an iTween oncomplete (MovePos_1, MovePos_2) and restarts
 * CutAnimation, which counts cuts in moveState. The third cut switches to Idle, whose EndCut sends
 * the lobster to point 3; the first two switch to the moving loop.
 */
using UnityEngine;
using System.Collections;

public class LobsterManager_120_c1 : MonoBehaviour
{
	public int 				num_idle;
	public int 				num_cut;
	public int 				num_move;
	Animator 				lobSter;
	public GameManager_120_c1 	gameCon;
	public GameObject[]		cutSound;
	
	public float			delayTime;
	public float			moveTime;
	
	/// <summary>
	/// Filled per net in Cor_SettingNet: index 0 is the start, 1 and 2 are cut points, and 3 is the
	/// exit.
	/// </summary>
	Transform[]				moveTrans = new Transform[4];
	int 					moveState;
	
	public GameObject		showSound;
	public GameObject		cutEff;
	
	void Start () {
		Init();
	}
	void Init(){
		lobSter = gameObject.GetComponent<Animator>();
	}
	
	void SettingNet(Transform ActionPos){
		StartCoroutine(Cor_SettingNet(ActionPos));
	}
	
	IEnumerator Cor_SettingNet(Transform ActionPos)
	{
		// Reset for each net so CutAnimation counts 1 to 3 again.
		moveState = 0;
		for(int i=0;i<moveTrans.Length;i++){
			// The net's children must be named "0" to "3"; a missing child yields null here.
			moveTrans[i] = ActionPos.FindChild(i.ToString());
		}
		yield return new WaitForSeconds(1f);
		showSound.SendMessage("ActionStart");
		gameObject.transform.position = moveTrans[0].position; 
		ActionStart();
	}
	
	void Update () {
	
	}
	
	void ActionStart(){
		StartCutAnimation();
		ShowFx(0);
		// Cuts at point 0, then waits delayTime and eases out over moveTime to point 1.
		ITweenMoveTo(gameObject, moveTrans[1].position, moveTime, delayTime, "MovePos_1", gameObject);
	}
	
	void MovePos_1(){
		StartCutAnimation();
		ShowFx(1);
		// The second leg takes a quarter of moveTime, e.g. 2 seconds becomes 0.5.
		ITweenMoveTo(gameObject, moveTrans[2].position, moveTime/4f, delayTime, "MovePos_2", gameObject);
	}
	
	void MovePos_2(){
		StartCutAnimation();
		ShowFx(2);
	}
	
	void EndCut(){
		// The final leg uses the linear overload and has no callback.
		ITweenMoveTo(gameObject, moveTrans[3].position, moveTime, 0f);
	}
	
	IEnumerator CutAnimation()
	{
		moveState ++;
		lobSter.SetBool("NextLoopAction", false);
		lobSter.SetBool("LoopAction", true);
		lobSter.SetBool("Action", false);
		lobSter.SetFloat("LoopActionType", num_cut);
		// Turns on cutSound[0] or cutSound[1] at random; Move and Idle turn both off.
		cutSound[Random.Range(0,2)].SetActive(true);
		yield return new WaitForSeconds(delayTime);
		// After the increment moveState is 1, 2 or 3 for the three cuts, so only the third goes to
		// Idle and exits.
		if(moveState < 3){
			Move();
		}else{
			Idle();
		}
	}
	
	void StartCutAnimation(){
		// The string form lets StopCoroutine end a CutAnimation still waiting from the previous
		// cut before the new one starts.
		StopCoroutine("CutAnimation");
		StartCoroutine("CutAnimation");
	}
	
	void Idle(){
		lobSter.SetBool("NextLoopAction", false);
		lobSter.SetBool("LoopAction", true);
		lobSter.SetBool("Action", false);
		lobSter.SetFloat("LoopActionType", num_idle);
		cutSound[0].SetActive(false);
		cutSound[1].SetActive(false);
		EndCut();
	}
	
	void Move(){
		lobSter.SetBool("NextLoopAction", false);
		lobSter.SetBool("LoopAction", true);
		lobSter.SetBool("Action", false);
		lobSter.SetFloat("LoopActionType", num_move);
		cutSound[0].SetActive(false);
		cutSound[1].SetActive(false);
	}
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.RotateTo(v_obj, iTween.Hash("x",v_angle.x, "y",v_angle.y, "z",v_angle.z, "easeType",iTween.EaseType.linear,
												"time",v_time, "delay",v_delay, "oncomplete",v_fName, "oncompletetarget",v_fTarget));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash("position",v_pos, "time",v_time, "delay",v_delay,"easeType",iTween.EaseType.linear));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash("position",v_pos, "time",v_time, "delay",v_delay,"easeType",iTween.EaseType.easeOutSine,
											"oncomplete",v_fName, "oncompletetarget",v_fTarget));
	}
	
	void ShowFx(int num){
		GameObject effInstance;
        effInstance = Instantiate(cutEff) as GameObject;
        effInstance.transform.parent = cutEff.transform.parent;
        effInstance.SetActive(true);
        effInstance.transform.position = moveTrans[num].transform.position;
	}
}
