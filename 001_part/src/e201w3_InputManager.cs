/*
 * In this three-fish puzzle, a click on a fish named npc_fish_01 to npc_fish_03 tweens that fish
 * to its ticoPosition, turns it, and tells its fishParent to start rotating. It also disables the
 * fish's collider, raises cnt, shows that fish's effect and fires successAction. On every frame,
 * Update measures each fish against its fish_Rotate_Inner point. The first time a fish comes
 * within 0.1 units, its parent is set to normal speed and the fish is tweened onto fish_Rotate.
 * EndScene is activated once all three fish have been clicked and all three have synced.
 */
using System;
using UnityEngine;

[Serializable]
public class e201w3_InputManager : MonoBehaviour
{
    public Camera targetCamera;
    private RaycastHit hit;
    private Ray ray;
    private GameObject hitGameObject;
    
    /// <summary>
    /// distance keeps the last value computed by Calcu_Distance.
    /// </summary>
    private float currTime, distance;
    
    public GameObject fish1, fish2, fish3;
    /// <summary>
    /// Index 0, 1 and 2 of fishParent, fish_Rotate and fish_Rotate_Inner belong to fish1, fish2 and
    /// fish3 in that order.
    /// </summary>
    public GameObject[] fishParent;
    public GameObject[] fish_Rotate;
    public GameObject[] fish_Rotate_Inner;
    
    
    public GameObject ticoPosition1, ticoPosition2, ticoPosition3;
    
    /// <summary>
    /// Each flag latches true, so each fish's sync tween and speed change happen only once rather
    /// than on every frame.
    /// </summary>
    private bool onCompleteSyncPosition_0, 
    			 onCompleteSyncPosition_1, 
    			 onCompleteSyncPosition_2;
    
    public GameObject bgm;
    /// <summary>
    /// Each fish's collider is turned off on its first click, so that fish cannot be hit again.
    /// This lets cnt reach 3 only after three different fish have been clicked.
    /// </summary>
    public int cnt = 0;
    
    public GameObject EndScene;
	
	public GameObject successAction;
    
    public GameObject eff1, eff2, eff3;
    
    public virtual void Start() {
	}
	
	public virtual void Update() {
		// Clicks are handled before the distance checks, within the same frame.
		Touch_Listener();
		
		if(!onCompleteSyncPosition_0) {
			// The threshold is 0.1 world units between the fish and its parent's inner point.
			if(Calcu_Distance(fish_Rotate_Inner[0].gameObject.transform.position, fish1.gameObject.transform.position) < 0.1f) {
				onCompleteSyncPosition_0 = true;
				fishParent[0].gameObject.GetComponent<e201w3_FishRotator_Object>().Set_Normal_Speed();
				// From there, the fish slides over 0.5 seconds to fish_Rotate[0]'s position as
				// read on this frame.
				iTween.MoveTo(fish1.gameObject, iTween.Hash("position", fish_Rotate[0].gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
			}
		}
		
		if(!onCompleteSyncPosition_1) {
			if(Calcu_Distance(fish_Rotate_Inner[1].gameObject.transform.position, fish2.gameObject.transform.position) < 0.1f) {
				onCompleteSyncPosition_1 = true;
				fishParent[1].gameObject.GetComponent<e201w3_FishRotator_Object>().Set_Normal_Speed();
				iTween.MoveTo(fish2.gameObject, iTween.Hash("position", fish_Rotate[1].gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
			}
		}
		
		if(!onCompleteSyncPosition_2) {
			if(Calcu_Distance(fish_Rotate_Inner[2].gameObject.transform.position, fish3.gameObject.transform.position) < 0.1f) {
				onCompleteSyncPosition_2 = true;
				fishParent[2].gameObject.GetComponent<e201w3_FishRotator_Object>().Set_Normal_Speed();
				iTween.MoveTo(fish3.gameObject, iTween.Hash("position", fish_Rotate[2].gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
			}
		}
	}
	
	public virtual void Touch_Listener() {
		if (Input.GetMouseButtonDown(0)) {
			Debug.Log("mouseDown");
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
			// The ray is cast through targetCamera, not the main camera, and is limited to 100
			// units.
			if (Physics.Raycast(ray, out hit, 100)) {
				// A click while paused still logs "mouseDown" but otherwise does nothing.
				if(Time.timeScale == 0) return;
				hitGameObject = hit.transform.gameObject;
				
				switch (hitGameObject.name){
					case "npc_fish_01" :
						Movefish1();
						fish1.collider.enabled=false;
						cnt++;
						eff1.SetActive(true);
						successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						break;
					case "npc_fish_02" :
						Movefish2();
						fish2.collider.enabled=false;
						cnt++;
						eff2.SetActive(true);
						successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						break;
					case "npc_fish_03" :
						Movefish3();
						fish3.collider.enabled=false;
						cnt++;
						eff3.SetActive(true);
						successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						break;
					default:
						break;
				}
			}
		}
		
		// This check sits outside the click block, so it runs every frame. EndScene turns on the
		// first frame both conditions hold, even if the third sync comes well after the third
		// click.
		if(cnt == 3)
		{
		if(onCompleteSyncPosition_0 && onCompleteSyncPosition_1 && onCompleteSyncPosition_2){
			EndScene.SetActive(true);
			}
		}
	}
	
	public virtual float Calcu_Distance(Vector3 v1, Vector3 v2) {
		distance = Vector3.Distance(v1, v2);
		return distance;
	}
	
	public virtual void Movefish1()
	{
		iTween.MoveTo(fish1.gameObject, iTween.Hash("position", ticoPosition1.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		// RotateTo sets absolute Euler angles, here 25 degrees on y, over the same 0.5 seconds as
		// the move. The three fish use 25, 160 and 270 degrees.
		iTween.RotateTo(fish1, new Vector3(0, 25, 0), 0.5f);
		// This SendMessage call has no DontRequireReceiver, so Unity logs an error if nothing on
		// fishParent[0] handles Play_RotateFish.
		fishParent[0].SendMessage("Play_RotateFish");
	}
	
	public virtual void Movefish2()
	{
		iTween.MoveTo(fish2.gameObject, iTween.Hash("position", ticoPosition2.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(fish2, new Vector3(0, 160, 0), 0.5f);
		fishParent[1].SendMessage("Play_RotateFish");
	}
	
	public virtual void Movefish3()
	{
		iTween.MoveTo(fish3.gameObject, iTween.Hash("position", ticoPosition3.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(fish3, new Vector3(0, 270, 0), 0.5f);
		fishParent[2].SendMessage("Play_RotateFish");
	}
}
