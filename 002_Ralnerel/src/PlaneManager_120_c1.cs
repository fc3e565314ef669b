/*
 * Marks a cut plane: the game manager reads isSuccess to keep the plane hidden, and CuttedAction
 * plays the falling cutscene and sound, then sends NextStep to raise the cut count.
 */
using UnityEngine;

public class PlaneManager_120_c1 : MonoBehaviour
{
	public GameManager_120_c1 	gameCon;
	public FishManager_120_c1	fishCon;
	public bool					isSuccess;
	
	public GameObject			fallingCutScene;
	public GameObject			fallingSound;
	
	bool checkStartScene;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void SetSuccess(){
		isSuccess = true;
	}
	
	void CuttedAction(){
		checkStartScene = true;
		fallingSound.SendMessage("ActionStart");
		fallingCutScene.SetActive(true);
		gameCon.SendMessage("NextStep");
	}
}
