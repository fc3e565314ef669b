/*
 * Keeps obj_Shows hidden until an action is requested. StartSuccessAction, StartFailAction and
 * ActionStart set the request flag, each by its own rule, then restart the TimeCheck coroutine.
 * After delayTime, TimeCheck calls ActionPlay once, which activates either one random object or
 * every object not registered in GameInfoSingleton's collider list. It then sends each activated
 * object ResetData and Restart.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class ShowObjectManager : MonoBehaviour
{
	public bool bSuccessAction = true;
	public float delayTime;
	private bool bActionStart;
	public bool bRandomMode;
	
	public GameObject[]  obj_Shows;
	
    public virtual void Start() {
		bActionStart = false;
		for (int i=0; i<obj_Shows.Length; i++) {
			obj_Shows[i].SetActive(false);
		}
    }

	public virtual void ResetData()
	{
		bActionStart = false;
		for (int i=0; i<obj_Shows.Length; i++) {
			obj_Shows[i].SetActive(false);
		}
	}

    public virtual void Update() {
    }
	
	/// <summary>
	/// Polls once per frame for as long as it runs. Clearing the flag after ActionPlay means one
	/// request plays once.
	/// </summary>
	public virtual IEnumerator TimeCheck()
	{
		while(true)
		{
			if (bActionStart) {
				yield return new WaitForSeconds (delayTime);
				ActionPlay();
				bActionStart = false;
			}

				yield return null;
		}
	}

	public virtual void  StartSuccessAction() {
		Debug.Log("StartSuccessAction");
		// With bSuccessAction false, the coroutine is still restarted, which cancels any pending
		// delayed play.
		if (bSuccessAction)
			bActionStart = true;
			
		// Restarting by name drops any wait in progress, so the delay counts from the most recent
		// call.
		StopCoroutine( "TimeCheck" );			
		StartCoroutine( "TimeCheck" );
	}
    
	public virtual void  StartFailAction() {
		if(!bSuccessAction)
			bActionStart = true;
		
		StopCoroutine( "TimeCheck" );			
		StartCoroutine( "TimeCheck" );
	}

	public virtual void ActionStart() {
		bActionStart = true;
		
		StopCoroutine( "TimeCheck" );			
		StartCoroutine( "TimeCheck" );
	}
	
	public virtual void ActionPlay() {
		if (bRandomMode) {
			// The integer overload excludes the upper bound, giving 0..Length-1, so the array
			// needs at least one object. Random mode ignores the registered list.
			int index = UnityEngine.Random.Range(0, obj_Shows.Length);
			Debug.Log("ActionPlay RandomIndex = " + index);
			obj_Shows[index].SetActive(true);
			obj_Shows[index].SendMessage("ResetData", SendMessageOptions.DontRequireReceiver);
			obj_Shows[index].SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
		} else {
			for (int i=0; i<obj_Shows.Length; i++) {
				if (!CheckRegisteredCollider(obj_Shows[i])) {
					obj_Shows[i].SetActive(true);
					obj_Shows[i].SendMessage("ResetData", SendMessageOptions.DontRequireReceiver);
					obj_Shows[i].SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public virtual bool CheckRegisteredCollider(GameObject target) {
		UnityScript.Lang.Array _arrColliders = GameInfoSingleton.GetInstance().GetColliders();
		bool temp;
		temp = false;
		for (int i=0; i<_arrColliders.length; i++) {
			// GameObjects are compared as instances here.
			if (object.Equals(target, _arrColliders[i])) {
				temp = true;
				break;
			}
		}
		return temp;
	}
	
	public virtual void Main()
	{
	}
}
