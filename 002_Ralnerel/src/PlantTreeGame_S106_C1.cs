/*
 * Runs a tree-planting game in which each tap on a tree image plants the matching prefab in the
 * next hole. gamePlayCnt is both the index of the current hole and the count of trees planted. A
 * seedling is dropped onto its hole, its soil appears a second later, and the arrow then moves to
 * the next hole. After the last hole, the end action starts. checkTime drives an idle timer: while
 * touch is enabled and nothing is tapped for waitActionDelay seconds, the wait action plays once.
 */
using UnityEngine;
using System.Collections;

public class PlantTreeGame_S106_C1 : MonoBehaviour {

	public GameObject startActionItem;				// 스토리 시작할때의 액션
	public GameObject waitActionItem;				// 반응이 없을 때의 액션
	public float waitActionDelay;					// 반응이 없을 때 액션이 출력되기까지의 딜레이

	public GameObject actionItem;					// 하나씩 심을 때의 액션

	public GameObject endActionItem;				// 스토리 끝날때의 액션

	public GameObject[] ui_Trees;					// 터치할 나무 이미지들
	public GameObject[] treePrefabs;				// 심을 나무들

	public GameObject[] reactionChars;				// 반응을 보일 캐릭터들

	public GameObject arrow;						// 심을 위치에 표시되는 화살표
	public Transform[] holeTransforms;				// 나무를 심을 땅

	public Transform seedlingsParent;				// 심어진 나무들이 들어가는 그룹(오브젝트)

	public AudioSource[] Sounds;					// 흙을 팔 때의 사운드, 흙을 묻을 때의 사운드

	public Camera cam;

	private bool isTouchEnable;
	private int gamePlayCnt;

	/// <summary>
	/// float.MaxValue switches the idle timer off, because checkTime + waitActionDelay then never
	/// falls below Time.time.
	/// </summary>
	private float checkTime = float.MaxValue;

	// Use this for initialization
	void Start () {
	
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		arrow.transform.position = new Vector3(holeTransforms[gamePlayCnt].position.x, holeTransforms[gamePlayCnt].position.y + 0.25f, holeTransforms[gamePlayCnt].position.z);
		arrow.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {

		// Once every hole holds a tree, touch stays disabled on every frame.
		if(gamePlayCnt == holeTransforms.Length)
		{
			SetIsTouchDisable();
		}

		// 반응이 없을 때
		if(Time.time > checkTime + waitActionDelay)
		{
			SetCheckTimeMax();
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}

		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			if(Physics.Raycast(ray, out hit, 100))
			{


				GameObject hitObj = hit.transform.gameObject;

				// ui_Trees and treePrefabs are parallel: tapping ui_Trees[i] plants
				// treePrefabs[i].
				for(int i=0; i<ui_Trees.Length; i++)
				{
					if(hitObj == ui_Trees[i])
					{
						SetIsTouchDisable();
						ConversationStop();
						actionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);				
						PlantTree(treePrefabs[i]);
						// The count goes up after PlantTree has used the current hole. When
						// BurySandCoroutine runs later, the count already points at the next hole.
						gamePlayCnt++;
						break;
					}
				}
			}		
		}

	}

	void PlantTree(GameObject gameObj)
	{
		arrow.SetActive(false);

		// The seedling appears 1 unit above the hole, and the MoveTo below lowers it onto the hole
		// transform.
		GameObject seedling = Instantiate(gameObj, new Vector3(holeTransforms[gamePlayCnt].position.x, holeTransforms[gamePlayCnt].position.y + 1, holeTransforms[gamePlayCnt].position.z), gameObj.transform.rotation) as GameObject;

		seedling.transform.localScale = gameObj.transform.lossyScale;
		seedling.transform.parent = seedlingsParent;
		// On arrival, iTween calls BurySand on this object with the seedling.
		iTween.MoveTo(seedling, iTween.Hash("position", holeTransforms[gamePlayCnt], "oncompletetarget", gameObject, "oncomplete", "BurySand", "oncompleteparams", seedling));

		Sounds[0].Play();
	}

	void BurySand(GameObject gameObj)
	{
		StartCoroutine("BurySandCoroutine", gameObj);
	}

	IEnumerator BurySandCoroutine(GameObject gameObj)
	{
		yield return new WaitForSeconds(1.0f);
		// The seedling prefab must have a child named "seedling_soil"; it is shown to look like
		// the hole was filled.
		gameObj.transform.FindChild("seedling_soil").gameObject.SetActive(true);

		// If holes remain, the arrow moves to the next hole and touch opens again. After the last
		// hole, the end action follows one more second later.
		if(gamePlayCnt < holeTransforms.Length)
		{
			arrow.transform.position = new Vector3(holeTransforms[gamePlayCnt].position.x, holeTransforms[gamePlayCnt].position.y + 0.25f, holeTransforms[gamePlayCnt].position.z);
			arrow.SetActive(true);
			SetIsTouchEnable();
		}
		else if(gamePlayCnt == holeTransforms.Length)
		{
			yield return new WaitForSeconds(1.0f);
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void SetIsTouchEnable()
	{
		// The arrow child's animation plays while touch is disabled and stops once touch is
		// enabled.
		if(arrow.transform.GetChild(0).gameObject.animation.isPlaying)
		{
			arrow.transform.GetChild(0).gameObject.animation.Stop();
		}
		gameObject.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		isTouchEnable = true;
		SetCheckTimeNow();
	}

	void SetIsTouchDisable()
	{
		if(!arrow.transform.GetChild(0).gameObject.animation.isPlaying)
		{
			arrow.transform.GetChild(0).gameObject.animation.Play();
		}
		gameObject.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		isTouchEnable = false;
		SetCheckTimeMax();
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	/// <summary>
	/// Tapping a tree cuts off any reaction character's speech before the planting action starts.
	/// </summary>
	void ConversationStop()
	{
		for(int i=0; i<reactionChars.Length; i++)
		{
			if(reactionChars[i].audio.isPlaying)
			{
				reactionChars[i].audio.Stop();
			}
		}
	}
}
