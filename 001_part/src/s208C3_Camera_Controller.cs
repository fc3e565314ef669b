/*
 * Moves and turns the camera between three preset views with iTween, each over 2 seconds; Start
 * fills the rotation list, so the view methods rely on Start having run.
 */
using System;
using UnityEngine;

[Serializable]
public class s208C3_Camera_Controller : MonoBehaviour
{
	public Transform topDownT;
	public Transform middleT;
	public Transform farT;
	private UnityScript.Lang.Array arrCameraRotation = new UnityScript.Lang.Array();	

public virtual void Start () {
  // Pushed in the order top-down, middle, far, matching indices 0, 1 and 2 in the view methods.
  arrCameraRotation.Push(new Vector3(85,0,0));
  arrCameraRotation.Push(new Vector3(34,0,0)); 
  arrCameraRotation.Push(new Vector3(-5,0,0));
}

public virtual void Update () {

}

public virtual void Goto_TopDown_View() {
  iTween.MoveTo(this.gameObject, topDownT.position , 2.0f);
  iTween.RotateTo(this.gameObject, iTween.Hash("rotation", arrCameraRotation[0], "time", 2));
}

public virtual void Goto_Middle_View() {
  iTween.MoveTo(this.gameObject, middleT.position , 2.0f);
  iTween.RotateTo(this.gameObject, iTween.Hash("rotation", arrCameraRotation[1], "time", 2));
}

public virtual void Goto_Far_View() {
  iTween.MoveTo(this.gameObject, farT.position , 2.0f);
  iTween.RotateTo(this.gameObject, iTween.Hash("rotation", arrCameraRotation[2], "time", 2));
}
}
