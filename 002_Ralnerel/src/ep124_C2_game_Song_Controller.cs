/*
 * Plays a fixed sewing animation with no input, as a chain of coroutines. Start launches
 * TimeCheck, which after ten seconds shows the fabric frames and marks the fabric with chalk and
 * ruler; it then calls ScissorsAndMove, which starts SccorMove2. SccorMove2 plays a frame-by-frame
 * cut and ends by calling needleStartMove, which starts NeedleMove to stitch, reveal the vest and
 * show endObject. Each coroutine idles in a loop until its start flag is set, clears the flag and
 * runs its sequence once. Tweens go through iTween, and the waits are sized so each move finishes
 * before the next step.
 */
using UnityEngine;
using System.Collections;

public class ep124_C2_game_Song_Controller : MonoBehaviour {

	public GameObject chalk; //초크
	public GameObject needle; //바늘
	public GameObject ruler; //자
	public GameObject sscissors_crop;
	public GameObject sscissors_crop_stop;
	public GameObject[] appearObject;
	public GameObject[] sccissorsArrary;
	public GameObject threadbundle00; //실
	public GameObject threadbundle01; //실
	public GameObject threadbundle02; //실
	public GameObject[] redFabricAll;
	public GameObject chalkGuideLine;
	public GameObject chalkline;
	public GameObject red_fabric;
	public GameObject[] thereadline; // 실선

	public GameObject red_vest00;

	public GameObject[] rulerPosition;
	public GameObject[] chalkPostion;
	public GameObject[] scissorsPostion;
	public GameObject[] chalkGuideLineArray;
	public GameObject[] fx_appear;
	public GameObject[] needlePostion;
	public GameObject endObject;

	/// <summary>
	/// Each flag is raised once by the step before it and cleared by its coroutine before that
	/// sequence runs, so each raise plays the sequence exactly once.
	/// </summary>
	private bool bStartDelay;
	private bool bStartSccorMove;
	private bool bStartNeedleMove;

	/// <summary>
	/// Scissor tween time used by SccorMove; at 0.01 s the moves are effectively snaps.
	/// </summary>
	private float scissorsTime=0.01f;
	private float needleMoveTime = 0.6f;


	// Use this for initialization
	void Start () {
		bStartDelay = true;
		// Stopping by the same string name before starting leaves only one instance of the loop
		// running; SccorMove2 and NeedleMove are guarded the same way.
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}



	//처음에 자와 분필을 화살표가 가리키는 방향으로 놓는다.
	void rulerPositionAndChalk(){ //자 와 초크의 처음 위치를,
		// The 0.01-second tweens place the ruler and chalk almost at once at their first marks:
		// ruler position 0 and chalk position 1.
		iTween.RotateTo(ruler, iTween.Hash("y", 90, "time", 0.01f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(ruler, iTween.Hash("position", rulerPosition[0].transform.position,"time", 0.01f));
		iTween.RotateTo(chalk, iTween.Hash("y", 90,"time",0.01f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(chalk, iTween.Hash("position", chalkPostion[1].transform.position,"time",0.01f));
	}	
	void rulerPositionAndChalk2(){ //자 와 초크의 처음 위치를,
		// Unlike rulerPositionAndChalk, this sets the ruler's tilt and position directly instead
		// of tweening them; only its y rotation and the chalk move go through iTween.
		ruler.transform.localRotation = Quaternion.AngleAxis(90, Vector3.left);
		iTween.RotateTo(ruler, iTween.Hash("y", 120, "time", 0.01f, "easetype", iTween.EaseType.linear));
		ruler.transform.position = rulerPosition[4].transform.position;
		iTween.RotateTo(chalk, iTween.Hash("y", 90,"time",0.01f, "easetype", iTween.EaseType.linear));	
		iTween.MoveTo(chalk, iTween.Hash("position", chalkPostion[12].transform.position,"time",0.01f));
	}

	// Update is called once per frame
	void Update () {
	
	}//end update

	void ChalkMoveFunction(int posIndx){ //분필이 움직인다.
		// A 0.001-second tween makes the chalk jump to the mark; callers wait 0.4 s between jumps.
		iTween.MoveTo(chalk, iTween.Hash("position", chalkPostion[posIndx].transform.position, "time",0.001f));
	}
	void ChalkAndRulerMove(int chalkIndex, int rulerIndex){ //분필과 자가 움직인다.
		// Both tools move over 0.4 s, matching the 0.4-second wait after each call in TimeCheck,
		// so chalk and ruler arrive before the next step.
		iTween.MoveTo(chalk, iTween.Hash("position", chalkPostion[chalkIndex].transform.position, "time",0.4f));
		iTween.MoveTo(ruler, iTween.Hash("position", rulerPosition[rulerIndex].transform.position, "time", 0.4f));
	}

	//가위 처음 움직임
	void ScissorsAndMove(){
		iTween.RotateTo(sscissors_crop, iTween.Hash("x", 320, "y", 180, "z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
		// Targets the scissors' current position over 0.1 s, so they stay in place while the
		// rotation tween turns them.
		iTween.MoveTo(sscissors_crop, iTween.Hash("position",sscissors_crop.transform.position,"time",0.1f));
		bStartSccorMove = true;
		StopCoroutine("SccorMove2");
		StartCoroutine("SccorMove2");
	}

	void ScissorPathMove(int pathIndex, float moveTime){
		// Indices 1, 4, 6 and 9 move the sscissors_crop model and every other index moves
		// sscissors_crop_stop; for example, pathIndex 3 moves the stop model. The rotation helpers
		// below use the same split.
		if(pathIndex ==1 || pathIndex==4 || pathIndex==6 || pathIndex ==9){
			iTween.MoveTo(sscissors_crop, iTween.Hash("position", scissorsPostion[pathIndex].transform.position, "time", moveTime));
		}else{
			iTween.MoveTo(sscissors_crop_stop, iTween.Hash("position", scissorsPostion[pathIndex].transform.position, "time", moveTime));
		}
	}
	/// <summary>
	/// The four rotation helpers differ only in the target y: 360 here, 180 in Original, 270 in
	/// Down and 90 in Up, all with x 320 and z 0.
	/// </summary>
	void ScissorPathMoveRotation(int pathIndex){ //가위 회전
		if(pathIndex ==1 || pathIndex==4 || pathIndex==6 || pathIndex ==9){
			iTween.RotateTo(sscissors_crop, iTween.Hash("x", 320, "y", 360, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
		else{	
			iTween.RotateTo(sscissors_crop_stop, iTween.Hash("x", 320, "y", 360, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
	}
	void ScissorPathMoveRotationOriginal(int pathIndex){ //가위 회전
		if(pathIndex ==1 || pathIndex==4 || pathIndex==6 || pathIndex ==9){
			iTween.RotateTo(sscissors_crop, iTween.Hash("x", 320, "y", 180, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
		else{
			iTween.RotateTo(sscissors_crop_stop, iTween.Hash("x", 320, "y", 180, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
	}
	void ScissorPathMoveRotationDown(int pathIndex){ //가위 회전 아래쪽
		if(pathIndex ==1 || pathIndex==4 || pathIndex==6 || pathIndex ==9){
			iTween.RotateTo(sscissors_crop, iTween.Hash("x", 320, "y", 270, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
		else{
			iTween.RotateTo(sscissors_crop_stop, iTween.Hash("x", 320, "y", 270, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
	}	
	void ScissorPathMoveRotationUp(int pathIndex){ //가위 회전 위쪽
		if(pathIndex ==1 || pathIndex==4 || pathIndex==6 || pathIndex ==9){
			iTween.RotateTo(sscissors_crop, iTween.Hash("x", 320, "y", 90, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
		else{
			iTween.RotateTo(sscissors_crop_stop, iTween.Hash("x", 320, "y", 90, "z", 0, "time", 0.01f, "easetype", iTween.EaseType.linear));
		}
	}	

	//바늘시작
	void needleStartMove(){
		// Hides two of the three thread bundles; threadbundle00 stays visible until the last
		// stitch.
		threadbundle01.SetActive(false);
		threadbundle02.SetActive(false);
		iTween.RotateTo(needle, iTween.Hash("x",90,"y", 110, "z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
		// The needle reaches needlePostion[0] over 3 s, and NeedleMove waits 2 s before starting
		// its first segment.
		iTween.MoveTo(needle, iTween.Hash("position",needlePostion[0].transform.position,"time", 3f));
		bStartNeedleMove = true;
		StopCoroutine ("NeedleMove");
		StartCoroutine ("NeedleMove");
	}

	void needlePathMove(int pathIndex, float MoveTime){
		iTween.MoveTo(needle, iTween.Hash("position",needlePostion[pathIndex].transform.position,"time", MoveTime));
	}
	void needleRotation(){ //바늘 회전
		iTween.RotateTo(needle, iTween.Hash("x", 90, "y", 238, "z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
	}
	void needleOriginalRotat(){ //바늘 회전 원래위치로
		iTween.RotateTo(needle, iTween.Hash("x",90,"y", 110, "z", 0, "time", 0.1f, "easetype", iTween.EaseType.linear));
	}
	void Threadlind(int pathIndex){ //바늘이 지나간 자리 실선을 나타내줌
		// Shows the thread segment for the stitch just sewn; NeedleMove uses indices 0 to 5.
		thereadline[pathIndex].SetActive(true);
	}

	IEnumerator NeedleMove() {
		while (true) {
			if(bStartNeedleMove){
				bStartNeedleMove=false;
				// Each of the six stitches moves over 1 s and waits 1.1 s so the move ends. It
				// then shows its thread line, turns the needle alternately to y 238 and back to
				// 110, and pauses 0.2 s.
				yield return new WaitForSeconds(2f);
				needlePathMove(1, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(0);
				needleRotation();
				yield return new WaitForSeconds(0.2f);
				needlePathMove(2, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(1);
				needleOriginalRotat();
				yield return new WaitForSeconds(0.2f);
				needlePathMove(3, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(2);
				needleRotation();
				yield return new WaitForSeconds(0.2f);
				needlePathMove(4, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(3);
				needleOriginalRotat();
				yield return new WaitForSeconds(0.2f);
				needlePathMove(5, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(4);
				needleRotation();
				yield return new WaitForSeconds(0.2f);
				needlePathMove(6, 1f);
				yield return new WaitForSeconds(1.1f);
				Threadlind(5);
				// 9.6 s after the flag, the needle, thread and flat fabric are swapped for the
				// vest and extra objects, and endObject appears 4.2 s later.
				fx_appear[2].SetActive(true);
				threadbundle00.SetActive(false);
				needle.SetActive(false);
				red_fabric.SetActive(false);
				yield return new WaitForSeconds(0.2f);
				red_vest00.SetActive(true);
				appearObject[3].SetActive(true);
				appearObject[4].SetActive(true);
				appearObject[5].SetActive(true);
				yield return new WaitForSeconds(4f);
				endObject.SetActive(true);
			}
			yield return null;
		}
	}

	IEnumerator SccorMove2(){	//빨간색
		while (true) {
			if(bStartSccorMove){
				bStartSccorMove=false;
				// Replaces the two scissor models with sccissorsArrary frames shown one at a time,
				// in the order 8, 9, then 0 to 7. Each frame stays for 0.5 s except frame 7, which
				// stays for 0.4 s.
				yield return new WaitForSeconds(2f);
				sscissors_crop_stop.SetActive(false);
				sscissors_crop.SetActive(false);
				sccissorsArrary[8].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[8].SetActive(false);
				sccissorsArrary[9].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[9].SetActive(false);
				sccissorsArrary[0].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[0].SetActive(false);
				sccissorsArrary[1].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[1].SetActive(false);
				sccissorsArrary[2].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[2].SetActive(false);
				sccissorsArrary[3].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[3].SetActive(false);
				sccissorsArrary[4].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[4].SetActive(false);
				sccissorsArrary[5].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[5].SetActive(false);
				sccissorsArrary[6].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sccissorsArrary[6].SetActive(false);
				sccissorsArrary[7].SetActive(true);
				yield return new WaitForSeconds(0.2f);
				fx_appear[1].SetActive(true);
				appearObject[2].SetActive(true);
				yield return new WaitForSeconds(0.2f);
				sccissorsArrary[7].SetActive(false);
				// Swaps the marked fabric (redFabricAll[3]) and the chalk line for the cut fabric,
				// then waits 2.5 s, so needleStartMove runs 9.4 s after the flag.
				red_fabric.SetActive(true);
				redFabricAll[3].SetActive(false);
				chalkline.SetActive(false);
				yield return new WaitForSeconds(2.5f);
				needleStartMove();
			}
			yield return null;
		}
	}

	IEnumerator SccorMove(){	//녹색
		// Walks the scissors through scissorsPostion 1, 3, 4, 5, 6, 8 and 9 at 0.5-second
		// intervals, swapping which model is visible at each step. It ends much as SccorMove2
		// does, by revealing the cut fabric and calling needleStartMove.
		while (true) {
			if(bStartSccorMove){
				bStartSccorMove=false;
				yield return new WaitForSeconds(3f);
				sscissors_crop_stop.SetActive(true);
				sscissors_crop.SetActive(false);
				ScissorPathMove(1, scissorsTime);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMove(3, scissorsTime);
				ScissorPathMoveRotation(3);
				sscissors_crop_stop.SetActive(false);
				sscissors_crop.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMove(4, 0.01f);
				ScissorPathMoveRotation(4);
				sscissors_crop_stop.SetActive(true);
				sscissors_crop.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMoveRotationOriginal(5);
				ScissorPathMove(5, scissorsTime);
				sscissors_crop_stop.SetActive(false);
				sscissors_crop.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMove(6, 0.01f);
				sscissors_crop_stop.SetActive(false);
				sscissors_crop.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMoveRotation(8);
				ScissorPathMove(8, scissorsTime);
				sscissors_crop_stop.SetActive(true);
				sscissors_crop.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				ScissorPathMoveRotationUp(9);
				ScissorPathMove(9, scissorsTime);
				sscissors_crop_stop.SetActive(false);
				sscissors_crop.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				sscissors_crop.SetActive(false);
				sscissors_crop_stop.SetActive(false);
				fx_appear[1].SetActive(true);
				yield return new WaitForSeconds(0.2f);
				red_fabric.SetActive(true);
				redFabricAll[3].SetActive(false);
				chalkline.SetActive(false);
				yield return new WaitForSeconds(2.5f);
				needleStartMove();
			}
			yield return null;
		}
	}

	IEnumerator TimeCheck() {
		while (true) {
			if(bStartDelay){
				bStartDelay = false;
				// After 10 s the fabric appears through redFabricAll frames 0 to 2 (0.4, 0.3 and
				// 0.3 s), and then frame 3, the marked fabric, stays on.
				yield return new WaitForSeconds (10f);
				redFabricAll[0].SetActive(true);
				yield return new WaitForSeconds(0.4f);
				redFabricAll[0].SetActive(false);
				redFabricAll[1].SetActive(true);
				yield return new WaitForSeconds(0.3f);
				redFabricAll[1].SetActive(false);
				redFabricAll[2].SetActive(true);
				yield return new WaitForSeconds(0.3f);
				redFabricAll[2].SetActive(false);
				redFabricAll[3].SetActive(true);
				yield return new WaitForSeconds(1f);
				// rulerPositionAndChalk2 and then rulerPositionAndChalk each get 0.6 s, so the
				// ruler ends at rulerPosition[0] and the chalk at chalkPostion[1] before marking
				// starts.
				rulerPositionAndChalk2();
				yield return new WaitForSeconds(0.6f);

				rulerPositionAndChalk();
				yield return new WaitForSeconds(0.6f);
				// Marking runs four rounds. In each, the chalk jumps to one of marks 8 to 11 and
				// then to a second mark, and a guide line from chalkGuideLineArray appears. In the
				// first three rounds, chalk and ruler then slide together to the next start, with
				// the ruler going through positions 1, 2 and 3.
				ChalkMoveFunction(8);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(0);
				yield return new WaitForSeconds(0.4f);
				chalkGuideLineArray[0].SetActive(true);
				ChalkAndRulerMove(2,1);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(9);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(3);
				yield return new WaitForSeconds(0.4f);
				chalkGuideLineArray[1].SetActive(true);
				ChalkAndRulerMove(4,2);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(10);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(5);
				yield return new WaitForSeconds(0.4f);
				chalkGuideLineArray[2].SetActive(true);
				ChalkAndRulerMove (7,3);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(11);
				yield return new WaitForSeconds(0.4f);
				ChalkMoveFunction(6);
				yield return new WaitForSeconds(0.4f);
				chalkGuideLineArray[3].SetActive(true);
				yield return new WaitForSeconds(0.1f);
				// About 18.1 s after Start the tools vanish, the chalk line replaces the guide,
				// and the scissors stage begins.
				chalk.SetActive(false);
				ruler.SetActive(false);
				fx_appear[0].SetActive(true);
				yield return new WaitForSeconds(0.3f);
				chalkline.SetActive(true);
				chalkGuideLine.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				appearObject[0].SetActive(true);
				appearObject[1].SetActive(true);
				ScissorsAndMove();
			}
			yield return null;
		}
	}	
}
