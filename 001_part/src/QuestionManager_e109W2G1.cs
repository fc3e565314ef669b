/*
 * Keeps a shuffled order of five questions and reveals them one per spin. Spin flashes random
 * items every 0.15 seconds until playTime has passed since startSpinTime. It then shows the next
 * question, plays its dialog and advances iter, and nowCorrectAnswer returns that question's ID.
 * CreateQuestion must fill questionArray before the first spin ends.
 */
using UnityEngine;

[System.Serializable]
public class QuestionManager_e109W2G1 : MonoBehaviour
{

	public GameObject[] item;
	public int[] questionArray = new int[0];
	
	private float startSpinTime;
	
	public float playTime;
	
	public GameObject startSpinScene;
	public GameObject endSpinScene;
	public AudioClip soundSpin;
	public AudioClip soundEndSpin;
	
	private int iter;
	private bool isSpin = false;
	private GameObject nowActiveObject;
	
	private int _QUESTIONCOUNT = 5;

	public virtual void  Start (){

	}
	
	public virtual void  Update (){
		
	}
	
	
	public virtual void  CreateQuestion (){
		questionArray = Shuffle(_QUESTIONCOUNT);
	}
	
	public virtual int  ReturnQuestion ( int  i   ){
		return questionArray[i];
	}
	
	/// <summary>
	/// Valid only after at least one spin has finished, since iter starts at 0.
	/// </summary>
	public virtual int  nowCorrectAnswer (){
		return questionArray[iter - 1];
	}


	public virtual void  PlayQuestion (){
		
	}

	public virtual void  StartSpin (){
		startSpinScene.SetActive(true);
	}
	
	public virtual void  ReSetSpinTimer (){
		startSpinTime = Time.time;
	}
	
	public virtual void  StopSpin (){
		// The timer resets only when a Spin call was still pending, but endSpinScene is shown
		// either way.
		if(IsInvoking("Spin")) {
			CancelInvoke("Spin");
			startSpinTime = 0;
		}
		endSpinScene.SetActive(true);
	}

	public virtual void  Spin (){
		if(startSpinTime + playTime >= Time.time) {
			bool searching = true;
			while(searching){
				GameObject tempObject = item[Random.Range(0, item.Length)];
				// Items are compared by name, so the search ends only if item holds at least two
				// differently named objects.
				if(nowActiveObject == null || nowActiveObject.name.ToString() != tempObject.name.ToString()){
					if(nowActiveObject != null) nowActiveObject.SetActive(false);
					nowActiveObject = tempObject;
					nowActiveObject.SetActive(true);
					audio.PlayOneShot(soundSpin);
					searching = false;
				}
			}
			Invoke("Spin", 0.15f);
			}else{
				audio.PlayOneShot(soundEndSpin);
				nowActiveObject.SetActive(false);
				// Each finished spin consumes one entry, so at most five spins can finish.
				item[questionArray[iter ++]].SetActive(true);
				item[questionArray[iter - 1]].SendMessage("PlayDialog");
				nowActiveObject = item[questionArray[iter - 1]];
				StopSpin();
		}
	}
	
	public virtual void  ZoomIn (){
		(GetComponent("Animation") as Animation).animation.Play("ui_move_04");
	}
	
	public virtual void  ZoomOut (){
		(GetComponent("Animation") as Animation).animation.Play("ui_move_05");
	}
	
	public virtual int [] Shuffle ( int  size   ){
		int[] indices = new int[size];
		int rand;
		int i;
		int temp;
		for(i = 0; i < size; i ++) indices[i] = i;
		for(i = 0; i < indices.Length; i ++){
			// Swaps position i with an index from 0 to i inclusive. For size 5 the result is a
			// permutation of 0 to 4.
			rand = Random.Range(0, i + 1);
			temp = indices[rand];
			indices[rand] = indices[i];
			indices[i] = temp;
		}
		return indices;
	}

}
