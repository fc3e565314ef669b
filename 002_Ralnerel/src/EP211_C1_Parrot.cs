/*
 * Drives one parrot's reactions: a highlight on hover, and random success or failure cutscenes
 * when fed.
 */
using UnityEngine;

public class EP211_C1_Parrot : MonoBehaviour {
	public GameObject ParrotObj;
	
	public GameObject[] CS_Success;
	public GameObject[] CS_Fail;
	public GameObject CS_Select;
	public GameObject CS_EatAction;
	public GameObject CS_Guide_EatAction;
		
	public bool isGuide = false;
	public bool isFirstFail = true;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Accepts the "true" or "false" strings that the fruit game manager broadcasts.
	/// </summary>
	public void SetGuide (string strIndex) {
		isGuide = bool.Parse(strIndex);		
	}
		
	void Update () {
		
	}
	
	public void OnOver () {
		Debug.Log("OnOver");
		CS_Select.SetActive(true);
	}
	
	public void OffOver () {
		Debug.Log("OffOver");
		ParrotObj.GetComponent<Animator>().SetBool("Action", false);
	}
		
	/// <summary>
	/// Outside the tutorial, a successful feed disables the parrot's collider and plays the normal
	/// eat action; the tutorial plays its own eat action instead.
	/// </summary>
	public void SuccessEat () {
		OffOver();
			
		int nRand = Random.Range(0, CS_Success.Length);
		CS_Success[nRand].SetActive(true);
				
		if (!isGuide) {
			ParrotObj.collider.enabled = false;
			
			CS_EatAction.SetActive(true);
		} else {						
			CS_Guide_EatAction.SetActive(true);
		}
	}
	
	public void FailEat () {
		OffOver();
		
		// The first failure always shows CS_Fail[0]; later failures pick at random.
		if (isFirstFail) {
			isFirstFail = false;
			CS_Fail[0].SetActive(true);
		} else {
			int nRand = Random.Range(0, CS_Fail.Length);
			CS_Fail[nRand].SetActive(true);
		}
	}
}
