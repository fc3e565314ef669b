/*
 * Flies one ladybug off its train when the controller raises the matching flag: objects named with
 * ladybug01 or ladybug02 follow the iTween path BugPath01 or BugPath02 for 2.5 seconds, report the
 * clear to the controller, play the fly sound and are hidden after 3 seconds. The controller and
 * the sound are found by object name in Start.
 */
using UnityEngine;
using System.Collections;


public class MoveAction_e203_w4_1 : MonoBehaviour {
	
	private GameController_e203_w4_1 GameController;
	public GameObject parentTrain;
	private AudioSource sndBugFly;
	
	private GameObject enableObject;
	
	private int leafNumber = -1;
	private int trainNumber;
	private bool isDisable = false;

	// Use this for initialization
	void Start () {
		GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w4_1> ();
		sndBugFly = GameObject.Find ("snd_bugTouchActvie").GetComponent<AudioSource> ();

		enableObject = this.gameObject;

		string[] names = parentTrain.name.Split('_');
		// The train number is the last underscore-separated part of the parent's name minus one,
		// so Train_3 gives 2; a non-numeric last part makes int.Parse throw.
		trainNumber = int.Parse(names[names.Length-1])-1;
		print ("Train Name=" + parentTrain.name + " no=" + trainNumber + " leafNo=" + leafNumber);
	}
	
	// Update is called once per frame
	void Update () {
		if(isDisable)
			return;

		if(GameController.isMoveLadyBug01 && enableObject.name.Contains("ladybug01"))
		{
			print ("Move LadyBug01~~~~~~~~~~~~~");
			// Set first so the move and the clear report happen only once.
			isDisable = true;
			
			iTween.MoveTo(enableObject, iTween.Hash("path", iTweenPath.GetPath("BugPath01"), "time", 2.5f, "easetype", iTween.EaseType.linear));
			
			GameController.ClearTrain_ToLeaf(trainNumber,leafNumber);
			
			StartCoroutine(DisableObject_Bug());
			
			sndBugFly.Play();
		}
		else if (GameController.isMoveLadyBug02 && enableObject.name.Contains("ladybug02"))
		{
			print ("Move LadyBug02~~~~~~~~~~~~~");
			isDisable = true;
			
			iTween.MoveTo(enableObject, iTween.Hash("path", iTweenPath.GetPath("BugPath02"), "time", 2.5f, "easetype", iTween.EaseType.linear));
			
			GameController.ClearTrain_ToLeaf(trainNumber,leafNumber);
			
			StartCoroutine(DisableObject_Bug());
			
			sndBugFly.Play();
			
		}
	}
	


	IEnumerator DisableObject_Bug()
	{
		yield return new WaitForSeconds (3.0f);
		
		print ("LadyBug Disable~~~~~~~~~~~~~~~~~");
		
		enableObject.SetActive(false);
	}

}
