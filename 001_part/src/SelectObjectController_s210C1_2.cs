/*
 * Steps eye, nose and mouth item sets through three stages and a final ghost stage by sending
 * messages to the items, which move themselves. StageNStart(i) sends part i to its base after
 * sending part i-1 to its end. StageNEnd sends the given part away and activates soundOut. The
 * ghost stage reuses one random item per part from each normal stage, so StageGhostSetting must
 * run before StageGhostStart or StageGhostEnd, whose arrays are otherwise null.
 */
using UnityEngine;

public class SelectObjectController_s210C1_2 : MonoBehaviour {
	public Transform startPosition;
	/// <summary>
	/// Needs at least three entries; entry k becomes the new base of the ghost items picked from
	/// stage k.
	/// </summary>
	public Transform[] basePosition;
	public GameObject[] stage0ItemEye;
	public GameObject[] stage1ItemEye;
	public GameObject[] stage2ItemEye;
	public GameObject[] stage0ItemNose;
	public GameObject[] stage1ItemNose;
	public GameObject[] stage2ItemNose;
	public GameObject[] stage0ItemMouth;
	public GameObject[] stage1ItemMouth;
	public GameObject[] stage2ItemMouth;
	/// <summary>
	/// Set active on every end call and never deactivated here.
	/// </summary>
	public GameObject soundOut;

	/// <summary>
	/// Starts at 0 and is raised by StageEnd until it reaches 3, where it stays; it selects which
	/// stage's mouth set StageEnd sends away.
	/// </summary>
	private int stageCount;
	GameObject[] stageGhostItemEye = new GameObject[3];
	GameObject[] stageGhostItemNose = new GameObject[3];
	GameObject[] stageGhostItemMouth = new GameObject[3];

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	/// <summary>
	/// Stage가 끝났을때
	/// </summary>
	public virtual void StageEnd () {
		// Only part 2, the mouth set, is sent away here; eye and nose are sent away by StartN(1)
		// and StartN(2). With stageCount 1 it calls Stage1End(2) and sets stageCount to 2.
		switch (stageCount) {
			//first stage
		case 0:
			Stage0End(2);
			stageCount ++;
			break;
			//second stage
		case 1:
			Stage1End(2);
			stageCount ++;
			break;
			//thired stage
		case 2:
			Stage2End(2);
			stageCount ++;
			break;
			//fourth stage, ghost stage
		case 3:
			// From 3 on stageCount no longer rises, so repeated calls keep ending the ghost mouth
			// items.
			StageGhostEnd(2);
			break;
		}
	}

	public virtual void StageGhostSetting() {
		int i = 0;

		//랜덤하게 아이템을 선택하고 이후 위치세팅
		stageGhostItemEye[0] = stage0ItemEye[Random.Range(0, stage0ItemEye.Length)];
		// Random.Range with int bounds excludes the upper bound, so each index falls in
		// 0..Length-1; an empty array gives 0 and the index throws.
		stageGhostItemEye[1] = stage1ItemEye[Random.Range(0, stage1ItemEye.Length)];
		stageGhostItemEye[2] = stage2ItemEye[Random.Range(0, stage2ItemEye.Length)];
		stageGhostItemNose[0] = stage0ItemNose[Random.Range(0, stage0ItemNose.Length)];
		stageGhostItemNose[1] = stage1ItemNose[Random.Range(0, stage1ItemNose.Length)];
		stageGhostItemNose[2] = stage2ItemNose[Random.Range(0, stage2ItemNose.Length)];
		stageGhostItemMouth[0] = stage0ItemMouth[Random.Range(0, stage0ItemMouth.Length)];
		stageGhostItemMouth[1] = stage1ItemMouth[Random.Range(0, stage1ItemMouth.Length)];
		stageGhostItemMouth[2] = stage2ItemMouth[Random.Range(0, stage2ItemMouth.Length)];

		// Items are moved to startPosition first, so each travels from there when GotoBasePosition
		// runs. ChangeBasePosition overwrites the item's own base, so a picked item no longer
		// returns to its normal-stage base.
		for (i=0; i<3; i++) {
			stageGhostItemEye[i].transform.position = startPosition.position;
			stageGhostItemNose[i].transform.position = startPosition.position;
			stageGhostItemMouth[i].transform.position = startPosition.position;

			// Eye, nose and mouth in slot i all get basePosition[i], since StageGhostStart shows
			// the parts one after another.
			stageGhostItemEye[i].SendMessage ("ChangeBasePosition", basePosition[i]);
			stageGhostItemNose[i].SendMessage ("ChangeBasePosition", basePosition[i]);
			stageGhostItemMouth[i].SendMessage ("ChangeBasePosition", basePosition[i]);
		}
	}

	/// <summary>
	/// Stage의 첫부분
	/// </summary>
	/// <param name="i">I.</param>
	public virtual void StageGhostStart(int i) {
		//요기는 수동으로 전개 임시...
		switch (i) {
			//눈 아이템
		case 0:
			foreach (GameObject ui in stageGhostItemEye) {
				ui.SendMessage("GotoBasePosition");
			}
			break;
			//코 아이템
		case 1:
			// The eye set is ended before the nose set arrives; case 0 ends nothing because it has
			// no earlier part.
			StageGhostEnd(0);
			foreach (GameObject up in stageGhostItemNose) {
				up.SendMessage("GotoBasePosition");
			}
			break;
			//입 아이템
		case 2:
			StageGhostEnd(1);
			foreach (GameObject uaa in stageGhostItemMouth) {
				uaa.SendMessage("GotoBasePosition");
			}
			break;
		}
	}

	/// <summary>
	/// Stage의 마지막 과정
	/// </summary>
	/// <param name="i">I.</param>
	public virtual void StageGhostEnd(int i) {
		// An i other than 0, 1 or 2 still activates soundOut but moves nothing.
		soundOut.SetActive (true);
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach (GameObject ui in stageGhostItemEye) {
				ui.SendMessage("GotoEndPosition");
			}
			break;
		case 1:
			foreach (GameObject up in stageGhostItemNose) {
				up.SendMessage("GotoEndPosition");
			}
			break;
		case 2:
			foreach (GameObject uaa in stageGhostItemMouth) {
				uaa.SendMessage("GotoEndPosition");
			}
			break;
		}
	}

	/// <summary>
	/// Stage의 첫부
	/// </summary>
	/// <param name="i">아이템 타입</param>
	public virtual void Stage0Start(int i) {
		//요기는 수동으로 전개 임시...
		switch (i) {
		// Part numbers: 0 eye, 1 nose, 2 mouth, in every Start/End method.
		case 0:
			foreach(GameObject ui in stage0ItemEye) {
				ui.SendMessage("GotoBasePosition");
			}
			break;
		case 1:
			Stage0End(0);
			foreach(GameObject up in stage0ItemNose) {
				up.SendMessage("GotoBasePosition");
			}
			break;
		case 2:
			Stage0End(1);
			foreach(GameObject uaa in stage0ItemMouth) {
				uaa.SendMessage("GotoBasePosition");
			}
			break;
		}
	}

	/// <summary>
	/// Stage의 마무리
	/// </summary>
	/// <param name="i">enum idNum</param>
	public virtual void Stage0End(int i) {
		soundOut.SetActive (true);
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach(GameObject ui in stage0ItemEye) {
				ui.SendMessage("GotoEndPosition");
			}
			break;
		case 1:
			foreach(GameObject up in stage0ItemNose) {
				up.SendMessage("GotoEndPosition");
			}
			break;
		case 2:
			foreach(GameObject uaa in stage0ItemMouth) {
				uaa.SendMessage("GotoEndPosition");
			}		
			break;
		}
	}

	/// <summary>
	/// Stage의 첫부
	/// </summary>
	/// <param name="i">아이템 타입</param>
	public virtual void Stage1Start(int i) {
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach(GameObject ui in stage1ItemEye) {
				ui.SendMessage("GotoBasePosition");
			}
			break;
		case 1:
			Stage1End(0);
			foreach(GameObject up in stage1ItemNose) {
				up.SendMessage("GotoBasePosition");
			}
			break;
		case 2:
			Stage1End(1);
			foreach(GameObject uaa in stage1ItemMouth) {
				uaa.SendMessage("GotoBasePosition");
			}
			break;
		}
	}
	
	/// <summary>
	/// Stage의 마무리
	/// </summary>
	/// <param name="i">enum idNum</param>
	public virtual void Stage1End(int i) {
		soundOut.SetActive (true);
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach(GameObject ui in stage1ItemEye) {
				ui.SendMessage("GotoEndPosition");
			}
			break;
		case 1:
			foreach(GameObject up in stage1ItemNose) {
				up.SendMessage("GotoEndPosition");
			}
			break;
		case 2:
			foreach(GameObject uaa in stage1ItemMouth) {
				uaa.SendMessage("GotoEndPosition");
			}		
			break;
		}
	}

	/// <summary>
	/// Stage의 첫부
	/// </summary>
	/// <param name="i">아이템 타입</param>
	public virtual void Stage2Start(int i) {
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach(GameObject ui in stage2ItemEye) {
				ui.SendMessage("GotoBasePosition");
			}
			break;
		case 1:
			Stage2End(0);
			foreach(GameObject up in stage2ItemNose) {
				up.SendMessage("GotoBasePosition");
			}
			break;
		case 2:
			Stage2End(1);
			foreach(GameObject uaa in stage2ItemMouth) {
				uaa.SendMessage("GotoBasePosition");
			}
			break;
		}
	}
	
	/// <summary>
	/// Stage의 마무리
	/// </summary>
	/// <param name="i">enum idNum</param>
	public virtual void Stage2End(int i) {
		soundOut.SetActive (true);
		//요기는 수동으로 전개 임시...
		switch (i) {
		case 0:
			foreach(GameObject ui in stage2ItemEye) {
				ui.SendMessage("GotoEndPosition");
			}
			break;
		case 1:
			foreach(GameObject up in stage2ItemNose) {
				up.SendMessage("GotoEndPosition");
			}
			break;
		// After StageEnd calls this, stageCount becomes 3 and StageEnd turns to the ghost stage.
		case 2:
			foreach(GameObject uaa in stage2ItemMouth) {
				uaa.SendMessage("GotoEndPosition");
			}		
			break;
		}
	}
}
