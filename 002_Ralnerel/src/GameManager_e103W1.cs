/*
 * Sequences the walk. Start shuffles the stone and flower paths into a random order. Each GoToPath
 * call hides the chant controller and picks the next mode: the two shuffled modes, then rainbow
 * from the third call on. It then hands that mode to PathSelector, which shows its objects and
 * start dialog. count records how many calls have run, and PathSelector reads it to choose its
 * start dialog.
 */
using UnityEngine;

public class GameManager_e103W1 : MonoBehaviour {


	public PathSelector pathSelector;
	public ChantController chantController;
	


	private readonly int MODE_STONE = 0;
	private readonly int MODE_FLOWER = 1;
	private readonly int MODE_RAINBOW = 2;

	private int curMode;

	public int count;
	private int[] modeArr;


	public GameObject Dialog_big;
	public GameObject Dialog_small;

	// Use this for initialization
	void Start () {

		//walking mode(rnd)
		int rnd = Random.Range (0, 2);
		Debug.Log ("rnd vale : " + rnd);
		// Range with int bounds excludes 2, so rnd is 0 or 1 and each order is equally likely.
		switch (rnd) {
		case 0:
			modeArr = new int[] {MODE_STONE,MODE_FLOWER};
			break;
		case 1:
			modeArr = new int[] {MODE_FLOWER,MODE_STONE};
			break;
		
		}


		GoToPath ();
	}


	//initial state
	private void initActivate(){

		chantController.gameObject.SetActive (false);

	}

	public void GoToPath(){

		pathSelector.initObjectActives ();

		if (chantController.gameObject.activeSelf) {

			chantController.gameObject.SetActive(false);

		}

		//check : 2.stage - RainBow
		if (count == 2) {

			pathSelector.mode = MODE_RAINBOW;
			curMode = MODE_RAINBOW;

		} else if(count > 2){

			Debug.Log("Clear~");
			pathSelector.mode = MODE_RAINBOW;
			curMode = MODE_RAINBOW;

		} else {
			
			pathSelector.mode = modeArr [count];
			curMode = modeArr [count];
			
		}

		// The selector must be active before initState, since Unity cannot start its
		// delayed-dialog coroutine on an inactive object.
		if (!pathSelector.gameObject.activeSelf) {
			
			pathSelector.gameObject.SetActive(true);
		}

		pathSelector.initState ();
		pathSelector.objectsActive ();

		// count rises after initState, so the selector's one-second delayed check sees 1 on the
		// first path and 2 on the second.
		count ++;

	}



	//change to Chant Mode
	public void GotoChant(bool isBig){

		if (isBig) {
			
			Dialog_big.SetActive(true);
			
		} else {
			
			Dialog_small.SetActive(true);
			
		}
	}




}
