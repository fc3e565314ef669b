using UnityEngine;
using System.Collections;

public class OntriggerEnterNext_s105c3 : MonoBehaviour {
	public ActorChar pritevio;
	public ActorChar boots;
	public GameObject nextStep;
	public GameObject nextroad1;
	public GameObject nextroad2;
	public GameObject preroad1;
	public GameObject preroad2;

	public float speed = 1;
	/// <summary>
	/// Only the first two entries are used here.
	/// </summary>
	public GameObject[] movePos = new GameObject[4];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When the player enters, the next road and step turn on, Pritevio and Boots move to movePos[0]
	/// and movePos[1], and the previous roads turn off. Empty road or step fields are skipped.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.tag =="Player" )
		{
			//다음 길 활성화
			if(nextroad1 != null)
			{
				nextroad1.SetActive(true);
			}

			if(nextroad2 != null)
			{
				nextroad2.SetActive(true);
			}

			//도라 부츠 이동
			pritevio.MoveTo(movePos[0].transform.position, speed, null);
			boots.MoveTo(movePos[1].transform.position, speed, null);
			//다음발판 활성화시키기
			if(nextStep != null)
			{
				nextStep.SetActive(true);
			}

			//전 발판, 길 비활성화 시키기
			if(preroad1 != null)
			{
				preroad1.SetActive(false);
			}

			if(preroad2 != null)
			{
				preroad2.SetActive(false);
			}
		}
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3.0f);
		Debug.Log("delay");
	}
}
