/*
 * Grows one vegetable through three stages, wilt, normal and fresh, shown as its first three
 * children. While b_rainning is set, Update counts down time_rainMax. At zero the vegetable
 * advances one stage in the Change_NextVegetable coroutine and talks to gameCon by SendMessage.
 * Reaching fresh sets isSuccess, turns off its collider and reports SuccessGrow. Init expects the
 * children in a fixed order: the stages at 0 to 2, then the fx position, the edge and the growing
 * effect at 3 to 5.
 */
using UnityEngine;
using System.Collections;

public class VegetableController_118_c3 : MonoBehaviour {
	public GameObject playerPosition;
	
	public bool b_rainning = false;
	public float time_rainMax = 3f;
	public float time_currentRain = 3f;
	
	public GameObject fxPosition;
	public GameController_118_c3 gameCon;
	public GameObject[] vegetableObj = new GameObject[3];
	
	public GameObject enableEdge;
	public GameObject growingEff;
	public GameObject chooseEff;
	
	public GameObject starStamp;
	public bool isSuccess = false;
	
	public enum VegetableState
	{
		wilt =0,
		normal =1,
		fresh =2
	}
	
	VegetableState v_state;
	
	public enum Position
	{
		start = 0,
		left = 1,
		mid =2,
		right =3,
		end =4	};
	public Position vegetablePos;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(b_rainning)
		{
			CurculateRainTime ();
		}
	}
	
	void Init ()
	{
		for(int i=0; i<vegetableObj.Length; i++)
		{
			vegetableObj[i] = this.gameObject.transform.GetChild (i).gameObject;
		}
		if(this.gameObject.transform.childCount>0)
		{
			fxPosition = this.gameObject.transform.GetChild (3).gameObject;
			v_state = VegetableState.wilt;
			ShowVegetable(v_state);
			time_currentRain = time_rainMax;
			enableEdge = this.gameObject.transform.GetChild (4).gameObject;
			growingEff = this.gameObject.transform.GetChild (5).gameObject;
		}
	}
	
	void ShowVegetable( VegetableState state ) 
	{
		for(int i=0; i<vegetableObj.Length;i++)
		{
			vegetableObj[i].SetActive (false);
		}
		vegetableObj[(int)state].SetActive (true);
	}
	
	void CurculateRainTime()
	{
		time_currentRain -= Time.deltaTime;
		if(time_currentRain < 0)
		{
			time_currentRain = time_rainMax;
			SuccessGrowVegetable();			
		}
	}
	
	/// <summary>
	/// Moves one stage up; tempState 2 means fresh. Input returns one second later, and only while
	/// the controller's object is active.
	/// </summary>
	IEnumerator Change_NextVegetable()
	{	
		b_rainning = false;
		gameCon.SendMessage ("DisableTouch");
		int tempState = (int)v_state;
		tempState = tempState+1;
		v_state = (VegetableState)tempState;
		
		gameCon.SendMessage ("ShowFx", fxPosition);
		ShowVegetable (v_state);
		if(tempState >= 2)
		{
			isSuccess = true;
			Debug.Log("thisVegetable Fresh!! ::: " + this.gameObject.name);
			this.gameObject.collider.enabled = false;
			yield return new WaitForSeconds(0.5f);
			gameCon.SendMessage("SuccessGrow");
		}
		
		yield return new WaitForSeconds(1f);		
		if(gameCon.gameObject.activeSelf)
		{			
			gameCon.SendMessage ("EnableTouch");
			gameCon.SendMessage ("EnableVegetableEffect");
		}		
	}
	
	/// <summary>
	/// The coroutine is started by name, so StopCoroutine by name can stop an earlier run before a
	/// new one starts. Clearing PlayVegetable lets the player pick this vegetable again.
	/// </summary>
	void SuccessGrowVegetable()
	{
		this.gameObject.SendMessage ("OnDisableShake");
		chooseEff.SetActive(false);
		growingEff.SetActive (false);
		gameCon.SendMessage ("EnableVegetableCollider");
		StopCoroutine ("Change_NextVegetable");
		StartCoroutine ("Change_NextVegetable");
		gameCon.GetComponent<GameController_118_c3>().PlayVegetable = null;
	}

	/// <summary>
	/// Turning rain off refills the timer, so a vegetable left before its countdown ends starts
	/// over next time. Turning rain on shortens the fail countdown and turns off the vegetable
	/// colliders.
	/// </summary>
	void SetRainning (bool isRain) 
	{
		b_rainning = isRain;
		if(isRain)
		{
			growingEff.SetActive (true);
			gameCon.SendMessage ("WindTimeShort");
			this.gameObject.SendMessage ("OnEnableShake");
			gameCon.SendMessage ("DisableVegetableCollider");
		}
		else
		{
			time_currentRain = time_rainMax;
			growingEff.SetActive (false);
			this.gameObject.SendMessage ("OnDisableShake");
		}
	}
	
	void ShowchooseEff ()
	{
		chooseEff.SetActive (true);
		ShowFx();
	}
	void InvisiblechooseEff ()
	{
		chooseEff.SetActive (false);
	}
	
	void ShowFx()
	{
		GameObject stamp = Instantiate (starStamp) as GameObject;
		stamp.transform.parent = starStamp.transform.parent;
		stamp.SetActive(true);
		stamp.transform.position = chooseEff.transform.GetChild (0).position;
		stamp.transform.rotation = chooseEff.transform.GetChild (0).rotation;
	}
	
}
