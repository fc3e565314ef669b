/*
 * Slides each ingredient to its end point with iTween and plays that ingredient's Animation when
 * the move ends. Every Action_ method passes the Animation as oncompleteparams, so iTween calls
 * ActionAfter on this object with it. Cream works differently: its Animation object is switched on
 * first, the separate Obj_Target_Cream is what moves, and the move takes 1.5 s instead of 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class ActionController_220C3 : MonoBehaviour {
	
	public Animation Target_Milk;
	public Animation Target_Egg;
	public Animation Target_Sugar;
	public GameObject Obj_Target_Cream;			//cream은 오브젝트 단위로 받아야돼서.
	public Animation Cream;
	public Transform Milk_EndPos;
	public Transform Egg_EndPos;
	public Transform Sugar_EndPos;
	public Transform Cream_EndPos;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Action_Milk()
	{
		//우유 붓는 에니메이션 나와앗.
		iTween.MoveTo(Target_Milk.gameObject, iTween.Hash("position", Milk_EndPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "ActionAfter", "oncompletetarget", this.gameObject, "oncompleteparams", Target_Milk));
			 
	}	
	
	void Action_Egg()
	{
		iTween.MoveTo(Target_Egg.gameObject, iTween.Hash("position", Egg_EndPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "ActionAfter", "oncompletetarget", this.gameObject, "oncompleteparams", Target_Egg));	 
	}	
	
	
	void Action_Sugar()
	{
		iTween.MoveTo(Target_Sugar.gameObject, iTween.Hash("position", Sugar_EndPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "ActionAfter", "oncompletetarget", this.gameObject, "oncompleteparams", Target_Sugar)); 
	}	
	
	void Action_Cream()
	{
		
		
		//그릇 이동
		
		Cream.gameObject.SetActive(true);
		// Cream was activated just above, so it is already active when ActionAfter plays it 1.5 s
		// later.
		iTween.MoveTo(Obj_Target_Cream, iTween.Hash("position", Cream_EndPos.position, "time", 1.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "ActionAfter", "oncompletetarget", this.gameObject, "oncompleteparams", Cream)); 
		
	}
	
	/// <summary>
	/// iTween finds this callback by name through oncomplete on this gameObject, so renaming it
	/// breaks all four Action_ steps.
	/// </summary>
	void ActionAfter(Animation anim)
	{
		//애니메이션 play
		anim.Play();
		
	}
	
	/// <summary>
	/// Waits 3.5 s, then deactivates the given object.
	/// </summary>
	IEnumerator waitAfterDeActive(GameObject anim)
	{
		yield return new WaitForSeconds(3.5f);
		anim.SetActive(false);
	}
	
}
