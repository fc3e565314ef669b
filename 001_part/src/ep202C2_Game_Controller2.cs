/*
 * Runs a three-question drag-and-drop round: each question moves a hippo and its platform to an
 * end point, shows that question's scene, and then, once something calls Set_eTouchListner, lets
 * the player drag grass with the mouse. Update starts the GameState coroutine every frame, and the
 * shared gameSTATE field decides what that run does. A correct drop plays effects and the eating
 * animation, then pushes the hippo back to the start point and moves on. After the third correct
 * answer the success dialog opens. Platform scaling and grass resets go to other objects through
 * SendMessage ("SizeUp", "SizeDown", "gotoBackPosition", "SaveBasePosition").
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable()]
public class ep202C2_Game_Controller2 : MonoBehaviour {
	
	/// <summary>
	/// Starts at eStart so the first frame builds the answer names and position lists; eNothing
	/// leaves the controller idle until a Set_ method or Drag_Listener changes the state.
	/// </summary>
	private 	ep202C1GameSTATE2 	gameSTATE = ep202C1GameSTATE2.eStart;
	
	// 滑鼠點物件檢查 
	private 	Ray 			ray;
	private 	RaycastHit 		hit;
	private 	GameObject		hitGameObject;
	
	
	private 	GameObject nowSelectObject;
	
	
	/// <summary>
	/// Expected grass name for each question index, filled in eStart: 0 is "grass_Big", 1
	/// "grass_Medium", 2 "grass_Small".
	/// </summary>
	String[]	goodAnsure = new String[3];
	Vector3 	scaleVector;		// 放大縮小 
	
	private int 	questionNumber;
	
	
	/********************* 滑鼠拖曳宣告 ***********************/
	private Vector3 targetScreenPos;
	/// <summary>
	/// Object position minus the mouse's world point at grab time; adding it back while dragging
	/// keeps the grab point under the cursor instead of snapping the object's centre to it.
	/// </summary>
	private Vector3 targetOffset;
	/********************* 滑鼠拖曳 end ***********************/

	
	public 		UnityScript.Lang.Array 			grass_Position 		= new UnityScript.Lang.Array();			// 草的初始位置
	private 	bool 			onMouseDrag = false;	// 滑鼠拖曳		
	
	public 		GameObject[] 	hippo;					// 河馬數量
	public 		GameObject[] 	stage;					// 平台數量 
	
	public 		GameObject[] 	grass;					// 草
	public 		GameObject[] 	eat_Animation;			// 吃草
	public 		GameObject[] 	question_Scene;			// 問題
	public 		GameObject 		success_Step2_Dialog;	// 完成講話 
	
	/// <summary>
	/// Index 0 is the end point the hippo is pushed to for a question and index 1 the start point
	/// it returns to; both are pushed once in eStart.
	/// </summary>
	public 		UnityScript.Lang.Array 			position_Data 		= new UnityScript.Lang.Array();

	
	public 		Camera 			targetCamera;			// 攝影機 
		
	public 		GameObject 		selectFail;				// 選錯
	public 		GameObject 		effect01;				// 成功特效 
	
	public 		GameObject 		successSound;
	public 		GameObject 		moveSound;				// 移動中
	public 		AudioClip 		move_SE;				// 移動中音效 
	/// <summary>
	/// True while the move sound is considered playing, so Move_Objects does not start it again;
	/// cleared by Arrived.
	/// </summary>
	private 	Boolean 		isPlay_Sound;
	
	
	
	public virtual void Start (){
		
	}

	
	
	/// <summary>
	/// 狀態控制器
	/// </summary>
	public virtual void Update () {		
		// A new GameState run starts every frame, so the work of states such as eTouchListner
		// repeats each frame until the state changes.
		StartCoroutine (GameState());
	}

	
	
	/// <summary>
	/// 遊戲狀態控制器
	/// </summary>
	public virtual IEnumerator 	GameState() 
	{
		switch(gameSTATE) {


			// 無動作
			case ep202C1GameSTATE2.eNothing:
				break;
			
			
			// 開始遊戲
			case ep202C1GameSTATE2.eStart:
				
				
				Input.multiTouchEnabled = false; 	// 關閉多點觸控 
				questionNumber = 0; 
				
				/***** 目標終點 *****/
				for( int i = 0; i < 3; i++ )
				    goodAnsure[i]	=	i	==	0	? "grass_Big" : i == 1 ? "grass_Medium": "grass_Small"  ;

				/***** 終點跟起點 *****/
				position_Data.Push( new Vector3( -2.545f, 0.1f, -15.3f ) );		// 終點位置
				position_Data.Push( new Vector3( -11, 0.3f, -15.3f ) );			// 起點位置
				
				
				/***** 世界座標 *****/	
				grass_Position.Push( new Vector3( -2, -100.7f, 2.3f  ));
				grass_Position.Push( new Vector3( 0, -100.7f,  2.3f  ));
				grass_Position.Push( new Vector3( 2, -100.7f,  2.3f  ));
				
				nowSelectObject				= null;
				isPlay_Sound 				= false;
				
				gameSTATE	=	ep202C1GameSTATE2.eQuestion;
	
				break;
			
			
			
			
			// 出題控制器
			case ep202C1GameSTATE2.eQuestion:
				
				Move_Objects( hippo[questionNumber].gameObject, 
							  stage[questionNumber].gameObject, 
				              (Vector3)position_Data[0] );
				
				// The question scene appears one second after the hippo and platform start moving.
				yield return new WaitForSeconds(1);
				question_Scene[questionNumber].SetActive(true);
				// Falls back to eNothing only if nothing, such as Set_eTouchListner, changed the
				// state during the one-second wait.
				if( gameSTATE == ep202C1GameSTATE2.eQuestion )
					gameSTATE	=	ep202C1GameSTATE2.eNothing;
				
				break;
			
			
			
				
			// 創見滑鼠拖曳監聽 	
			case ep202C1GameSTATE2.eTouchListner:
				
				// Each frame in this state starts one Drag_Listener run, which handles that
				// frame's press, release or drag.
				StartCoroutine( 	Drag_Listener()	);
				
				break;
			
			
			
			
			// 回答成功 
			case ep202C1GameSTATE2.eSuccessStep1:
				
				success_Step2_Dialog.SetActive(true);
				
				
				
				// Dropping to eNothing right away shows the dialog once and ends the round.
				gameSTATE		=		ep202C1GameSTATE2.eNothing;
				
				break;
				
			
		}	// end switch
		
	}
	
	
	
		/// <summary>
		/// 設定狀態為滑鼠Touch
		/// </summary>
		public virtual void 	Set_eTouchListner()
		{
			gameSTATE = ep202C1GameSTATE2.eTouchListner;
		}
		
		
		/// <summary>
		/// 設定狀態為出題
		/// </summary>
		public virtual void 	Set_eQuestion()
		{
			gameSTATE = ep202C1GameSTATE2.eQuestion;
		}
		
		/// <summary>
		/// 草的隨機位置 
		/// </summary>
		public virtual void 	Random_Grass_Position(){

		
			for( int i = 0; i < grass.Length; i++ ){
				
				// Picks without replacement from the slots filled in eStart: with three slots the
				// first pick is Range(0,3), that slot is then removed, and the next pick is
				// Range(0,2), so no two grass objects share a slot.
				int 	random 	= 	UnityEngine.Random.Range( 0, grass_Position.length );
				
				grass[i].gameObject.transform.position 			= (Vector3)grass_Position[random];
				// The grass records the new spot as its base, which gotoBackPosition later returns
				// it to.
				grass[i].gameObject.SendMessage ("SaveBasePosition");
			
				grass_Position.RemoveAt(random);
				
			}
					
		}
		
		
		/// <summary>
		/// 滑鼠點物件檢查 						
		/// </summary>
		public virtual void		Touch_Listener()
		{
		

			if( Input.GetMouseButtonDown(0) ){	// 檢查滑鼠按下
				
				ray		=	targetCamera.ScreenPointToRay( Input.mousePosition ); // 滑鼠螢幕位置檢查
				
				if( Physics.Raycast(ray, out hit, 100) )	
				{
					if( Time.timeScale == 0 ) return; 																	// 遊戲暫停時
					
					hitGameObject	=	hit.transform.gameObject;  													// 那個物件
					
					switch (hitGameObject.name) {

						case "grass_Big": return;
						case "grass_Medium": return;
						case "grass_Small": break; 
											
					}


				}	// if( Physics.Raycast(ray, out hit, 100) )   --- end					
			
			}		// if( Input.GetMouseButtonDown(0) ){	 // 檢查滑鼠按下 --- end
	
		}
		
		
		
		/// <summary>
		/// 拖曳所選物件(滑鼠)
		/// </summary>
		/// <returns>
		/// A <see cref="IEnumerator"/>
		/// </returns>
		public virtual IEnumerator Drag_Listener() 
		{
			// A new grab is allowed only while nothing is held.
			if( Input.GetMouseButtonDown(0) && nowSelectObject == null )
			{
				ray	=	targetCamera.ScreenPointToRay(Input.mousePosition);
				onMouseDrag		= 	true;
	
												
				if( Physics.Raycast(ray, out hit, 50) )
				{
					
					// While paused the hit is ignored, but onMouseDrag has already been set.
					if( Time.timeScale == 0 ) yield break; 																	// 遊戲暫停時	
				
					nowSelectObject 	= 	hit.transform.gameObject;
					targetScreenPos 	= 	targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);

					// Example: grass at x=2 grabbed at a mouse world point of x=1.8 gives an
					// offset of 0.2 on x.
					targetOffset		=	nowSelectObject.gameObject.transform.position -
											targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
																						Input.mousePosition.y,
																						targetScreenPos.z))	;
					
					Debug.Log( "===== " + nowSelectObject.gameObject.transform.position );			// 顯示目前坐標
					
				}	// if(Physics.Raycast(ray, out hit, 50)) 
				
				
				
			}	// if( Input.GetMouseButtonDown(0) && nowSelectObject == null )
			else if( Input.GetMouseButtonUp(0) && nowSelectObject ){
		
				onMouseDrag		= false;
				
				// The platform shrinks on every release, right or wrong.
				stage[questionNumber].gameObject.SendMessage("SizeDown");
				
			
				// 判斷指定範圍內播放吃草動畫
				if( nowSelectObject.gameObject.transform.position.x >= -0.2f  &&
					nowSelectObject.gameObject.transform.position.x <=  0.2f  &&              
					nowSelectObject.gameObject.transform.position.y >= -100.1f &&
					nowSelectObject.gameObject.transform.position.y <=  -99.8f &&
					nowSelectObject.gameObject.name.ToString() == goodAnsure[questionNumber].ToString() )
				{
					
					// Setting eNothing first stops new Drag_Listener runs during the waits that
					// follow.
					gameSTATE	=	ep202C1GameSTATE2.eNothing;
					Success_Effect(); 
					yield return new WaitForSeconds(.3f);
					
					eat_Animation[questionNumber].SetActive(true); 			// 吃草動畫
					
																			// 草回到嘴巴位置 
					iTween.MoveTo( nowSelectObject.gameObject, iTween.Hash( "x", 0.1f, "y", -99.95f,
																		   "time", 0.5f, "easetype", "easeOutSine" ) );					 
					
																			// 草逐漸變小直到不見，動畫播法效果較佳              
					iTween.ScaleTo( nowSelectObject.gameObject, iTween.Hash(  "x", 0f,  "y", 0f, "z", 0f,
						                                                       "time", 0.5f, "delay", 0,
						                                                       "easetype", "easeOutBounce" ));   				
					
					
					
					// Gives the eating animation time to play before the hippo pushes the platform
					// back.
					yield return new WaitForSeconds(2);						// 河馬吃東西前待機
					
					Move_Objects( hippo[questionNumber].gameObject, 		// 河馬推平台
								  stage[questionNumber].gameObject, 
					              (Vector3)position_Data[1] );
				
					questionNumber ++; 
					
					
					yield return new WaitForSeconds(0.5f);
					
					
					// Example: after the third correct drop questionNumber goes from 2 to 3, which
					// ends the round; otherwise the next question starts.
					if( questionNumber >= 3 )
						gameSTATE	=	ep202C1GameSTATE2.eSuccessStep1;
					else
						gameSTATE	=	ep202C1GameSTATE2.eQuestion;
						
				}
				else
				{
					
					
					selectFail.SetActive(true); 							// 開啟打叉提醒
					
					// A wrong answer or a drop outside the window sends the grass back to its
					// saved base position.
					nowSelectObject.SendMessage("gotoBackPosition");		// 回到初始值
				
				}
				
				
				// Clearing the selection allows the next grab.
				nowSelectObject = null;
				
			}
			
						
			
			if( nowSelectObject && onMouseDrag ){
				// Uses the depth saved at grab time, so the object stays at the same camera
				// distance while it follows the mouse.
				Vector3 curScreenPos	=	new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                Vector3	curPos			= 	targetCamera.ScreenToWorldPoint( curScreenPos ) + targetOffset;
				
				nowSelectObject.gameObject.transform.position = curPos;
				
				

				// 玩家還在拖曳到適當位置 物件變大 
				if( nowSelectObject.gameObject.transform.position.x >= -0.2f &&
					nowSelectObject.gameObject.transform.position.x <=  0.2f &&              
					nowSelectObject.gameObject.transform.position.y >= -100.1f &&
					nowSelectObject.gameObject.transform.position.y <=  -99.8f  ) {
					
					// Inside the drop window the platform grows, and the yield break skips the
					// SizeDown below.
					stage[questionNumber].gameObject.SendMessage("SizeUp");

					yield break;
					
				}
				
				stage[questionNumber].gameObject.SendMessage("SizeDown");
				
			}
			
		}
		

		
		/// <summary>
		/// 物件移動 
		/// </summary>
		public virtual void 	Move_Objects( GameObject hippo, GameObject stage, Vector3 pos )
		{
			
			
			Vector3 tempPos = pos;
				
			// The hippo's target height is forced to 0.25 and the platform's to -0.1, whatever y
			// the given position has.
			tempPos.y	=	0.25f;
			
			
			// When the hippo arrives, iTween calls Arrived on this controller, which clears the
			// sound flag.
			iTween.MoveTo(hippo.gameObject, iTween.Hash("position", tempPos,
												        "time", 3,
									                    "delay", 0,
												        "oncomplete", "Arrived",
									                    "oncompletetarget", gameObject
														)
							);	
			
			
			tempPos.y	=	-0.1f;
			iTween.MoveTo(stage.gameObject, tempPos, 3);
			
			
			// 暫時寫死移動聲音
			if( ! isPlay_Sound )
			{
				GetComponent<AudioSource>().audio.PlayOneShot(move_SE);
				isPlay_Sound	=	true;
				
				// The flag is also cleared after one second, so a second call within that second
				// does not play the sound again.
				Invoke("Arrived",1);
			}
			
		}
		
			
		public virtual void 		Arrived(){
		
			isPlay_Sound		=	false; 	// 移動結束 	
		
		}
		
		
	
		/// <summary>
		/// 成功音效及特效
		/// </summary>
		public virtual void 		Success_Effect(){
		
			
			
				successSound.SetActive(true);
					
				
				

														// 物件 v3位置 角度
				GameObject tempObj	=	(GameObject)Instantiate(effect01, new Vector3(0, -50, 5), Quaternion.identity); 

				tempObj.SetActive(true);
				
														// 多久毀滅
				Destroy( tempObj, 2.0f );
				
			
		
		}
	
	
}
