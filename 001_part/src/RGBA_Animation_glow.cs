/*
 * Every physics step, moves a grey level by speed between min and max and turns back at each
 * bound, then sets the target's material colour to that grey.
 */
using UnityEngine;

[System.Serializable]
public class RGBA_Animation_glow : MonoBehaviour
{
	public GameObject targetObject;
	public float speed=0.01f;
	public float min;
	public float max=1;
	float colorValue;
	float frameSpeed;
	bool direction;
	
	public void Start(){
		// Starting at max while direction is false makes the first steps go down toward min.
		colorValue=max;
	}	
	public void FixedUpdate(){
		if(targetObject)
			Action ();
	}
	public void Action(){
		if(direction){//up
			colorValue+=speed;
			if(colorValue>=max){
				direction=false;
				colorValue=max;
			}
		}
		else{
			colorValue-=speed;
			if(colorValue<=min){
				direction=true;
				colorValue=min;
			}
		}
		targetObject.transform.renderer.material.color = new Color(colorValue,colorValue,colorValue);
	}

}
