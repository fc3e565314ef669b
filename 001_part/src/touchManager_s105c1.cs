/*
 * Runs a pick-the-right-one tap scene. OnEnable turns on the colliders in obj, shows the hand hint
 * and activates startAction. Start reparents the boots and pritevio objects half a second later.
 * While bstart is set, each left-button press casts a ray. A hit tagged Player is the right
 * choice, and hits tagged MiniGameItem or CollisionBox are wrong choices, each kind with its own
 * counter and actions. clickEnable and clickDisable switch input on and off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class touchManager_s105c1 : MonoBehaviour {

	public Camera targetCamera;
	public Ray ray;
	public RaycastHit hit;
	public bool bstart;
	
	public GameObject[] obj;
	public GameObject startAction;
	public GameObject successAction;
	public GameObject failTurtleAction;
	public GameObject failFrogAction;
	public GameObject failTurtleAction2;
	public GameObject failFrogAction2;
	
	public AudioSource clickSound;

	public GameObject childObj_boots;
	public GameObject parentObj_boots;
	
	public GameObject childObj_pritevio;
	public GameObject parentObj_pritevio;

	public GameObject handEff;
	
	int f_cnt;
	int f_cnt2;
	
	public GameObject touchEff;
	Vector3 pos;
	GameObject clone;
	
	public virtual void OnEnable ()
	{
		// pos is only the spawn point for clones of touchEff; each clone is moved onto the tapped
		// object right away.
		pos = touchEff.transform.position;
		handEff.SetActive(true);
		for(int i=0 ; i<obj.Length ; i++)
			obj[i].collider.enabled = true;
		if(this.startAction != null)
			this.startAction.SetActive(true);
	}

	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.5f);
		childObj_boots.gameObject.transform.parent = parentObj_boots.gameObject.transform;
		childObj_pritevio.gameObject.transform.parent = parentObj_pritevio.gameObject.transform;
	}

	
	// Update is called once per frame
	public virtual  void  Update (){
		if(bstart){
			ClickCheck();
		}
	}

	
	public virtual  void  ClickCheck (){
		if(Input.GetMouseButtonDown(0)){
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			// obj needs at least six entries, because obj[3] to obj[5] are compared on every
			// tagged hit.
			if(Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.tag == "Player" ){
				if(hit.transform.gameObject == obj[3]
					|| hit.transform.gameObject == obj[4]
					|| hit.transform.gameObject == obj[5])
				{
					clickSound.Play();
					
					// The effect ends up 0.15 right of and 0.3 above the tapped object's position,
					// and is destroyed after 1.5 seconds.
					clone = (GameObject)Instantiate(touchEff, pos, Quaternion.identity);
					clone.transform.position = hit.transform.position;
					clone.transform.position = new Vector3(clone.transform.position.x + 0.15f, clone.transform.position.y, clone.transform.position.z);
					clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y + 0.3f, clone.transform.position.z);
					if (clone!=null){  
						clone.SetActive(true);
					}
					Destroy(clone, 1.5f);
				}
				
				handEff.SetActive(false);
				
				// With every collider in obj disabled, none of those objects can be hit again
				// until OnEnable turns them back on.
				for(int i=0 ; i<obj.Length ; i++)
				{
					obj[i].collider.enabled = false;
				}				
				successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				// AnimationEnable turns on the Animation of obj[0] 1.5 seconds later, the same
				// delay as the effect's lifetime.
				Invoke("AnimationEnable", 1.5f);
			}else if(Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.tag == "MiniGameItem" ){
				f_cnt++;
				// The first wrong pick stops input and plays failFrogAction. Later picks are read
				// only after clickEnable sets bstart again, and each one then plays
				// failFrogAction2.
				if(f_cnt == 1){
					bstart = false;
					clickSound.Play();
					if(hit.transform.gameObject == obj[3]
					|| hit.transform.gameObject == obj[4]
					|| hit.transform.gameObject == obj[5]){
					clickSound.Play();
					
					clone = (GameObject)Instantiate(touchEff, pos, Quaternion.identity);
					clone.transform.position = hit.transform.position;
					clone.transform.position = new Vector3(clone.transform.position.x + 0.15f, clone.transform.position.y, clone.transform.position.z);
					clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y + 0.3f, clone.transform.position.z);
					if (clone!=null){  
						clone.SetActive(true);
					}
					Destroy(clone, 1.5f);
				}
					
					failFrogAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}else if(f_cnt > 1){
					failFrogAction2.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
			}else if(Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.tag == "CollisionBox" ){
				f_cnt2++;
				// Follows the same pattern as the MiniGameItem branch, using its own counter
				// f_cnt2 and the turtle actions.
				if(f_cnt2 == 1){
					bstart = false;
					clickSound.Play();
					if(hit.transform.gameObject == obj[3]
					|| hit.transform.gameObject == obj[4]
					|| hit.transform.gameObject == obj[5]){
					clickSound.Play();
					
					clone = (GameObject)Instantiate(touchEff, pos, Quaternion.identity);
					clone.transform.position = hit.transform.position;
					clone.transform.position = new Vector3(clone.transform.position.x + 0.15f, clone.transform.position.y, clone.transform.position.z);
					clone.transform.position = new Vector3(clone.transform.position.x, clone.transform.position.y + 0.3f, clone.transform.position.z);
					if (clone!=null){  
						clone.SetActive(true);
					}
					Destroy(clone, 1.5f);
				}
					
					failTurtleAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}else if(f_cnt2 > 1){
					failTurtleAction2.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	
	/// <summary>
	/// Turns input back on, which is needed after a wrong pick has cleared bstart.
	/// </summary>
	public virtual  void  clickEnable (){
		bstart = true;
	}

	public virtual  void  clickDisable (){
		bstart = false;
	}

	public virtual  void  AnimationEnable ()
	{
		obj[0].animation.enabled = true;
	}
	
	public virtual void Main(){}
}
