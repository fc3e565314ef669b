/*
 * Drives one duck's Animator and facing. StartDuck sets an idle loop, and FindDuck plays a found
 * reaction, switches to a swim loop and hides the object about 4.7 seconds later. ShowUiDuck shows
 * the object rising from below. While isLookAtMoveDirection is set, FixedUpdate turns the duck
 * along its movement each physics step, so a tween applied from outside also steers it.
 */
using UnityEngine;
using System.Collections;

public class EP221_C2_Duck : MonoBehaviour
{
	private bool isFind;
	
	public bool isLookAtMoveDirection;
	private Vector3 lastPos;
	
	private GameObject Eff_Touch;
	
	/// <summary>
	/// Takes the first child whose name contains "eff"; if none matches, Eff_Touch stays null and
	/// the show and hide calls do nothing.
	/// </summary>
	void Start()
	{
		for(int i=0; i< this.transform.childCount; i++)
		{
			if(this.transform.GetChild(i).gameObject.name.Contains("eff"))
			{
				Eff_Touch = this.transform.GetChild(i).gameObject;
				break;
			}
		}
	}
	
	public bool GetIsFind()
	{
		return isFind;
	}
	
	public void StartDuck()
	{
		GetComponent<Animator>().SetFloat("LoopActionType", 4);
		GetComponent<Animator>().SetBool("LoopAction", true);
		GetComponent<Animator>().Play("LoopAction");
	}
	
	public void FindDuck()
	{
		isFind = true;
		
		StartCoroutine("FindAction");
	}
	
	IEnumerator FindAction()
	{
		// Seeding lastPos with the current position means the first physics step sees zero
		// movement, so the facing does not jump.
		lastPos = this.transform.position;
		isLookAtMoveDirection = true;
		
		GetComponent<Animator>().SetBool("LoopAction", false);
		
		GetComponent<Animator>().SetFloat("ActionType", 9);
		GetComponent<Animator>().Play("Action");
		
		yield return new WaitForSeconds(1.2f);
		
		GetComponent<Animator>().SetFloat("LoopActionType", 1);
		GetComponent<Animator>().SetBool("LoopAction", true);
		GetComponent<Animator>().Play("LoopAction");
		
		yield return new WaitForSeconds(3.5f);
		
		this.gameObject.SetActive(false);
	}
	
	public void SetUiDuck()
	{
		this.gameObject.SetActive(false);
	}
	
	public void ShowUiDuck()
	{
		this.gameObject.SetActive(true);
		
		StartCoroutine("UIduckAction");
	}
	
	IEnumerator UIduckAction()
	{
		// The start point is one collider height below the current position, so MoveFrom makes the
		// duck rise into place over 0.5 s.
		Vector3 startPosition = new Vector3(this.transform.position.x, this.transform.position.y - this.collider.bounds.size.y, this.transform.position.z);
		iTween.MoveFrom (this.gameObject, iTween.Hash ("position", startPosition, "easetype", iTween.EaseType.easeInOutQuad, "time", 0.5f));
		
		GetComponent<Animator>().SetFloat("ActionType", 9);
		GetComponent<Animator>().Play("Action");
		
		yield return new WaitForSeconds(1.2f);
		
		GetComponent<Animator>().SetFloat("LoopActionType", 5);
		GetComponent<Animator>().SetBool("LoopAction", true);
		GetComponent<Animator>().Play("LoopAction");
	}
	
	void FixedUpdate()
	{
		LookAtMoveDirectionCheck();
	}
	
	void LookAtMoveDirectionCheck() 
	{
		if(!isLookAtMoveDirection) return;

        // A zero step is skipped because it has no direction to look along; a step from (0,0,0) to
        // (1,0,0) turns the duck to face +x.
        if((this.transform.position - lastPos) != Vector3.zero)
		{
            this.transform.rotation = Quaternion.LookRotation(this.transform.position - lastPos, this.transform.up);
        }
		
		lastPos = this.transform.position;
	}
	
	public void ShowTouchEff()
	{
		if(Eff_Touch != null && !Eff_Touch.activeSelf)
		{
			Eff_Touch.SetActive(true);
		}
	}
	
	public void HideTouchEff()
	{
		if(Eff_Touch != null && Eff_Touch.activeSelf)
		{
			Eff_Touch.SetActive(false);
		}
	}
}
