/*
 * Reacts to trigger contacts by object name. A collider flagged as a warning collider only plays a
 * warning sound for snow lumps. Any other collider pauses the map on a snow lump, starts the
 * character and boots reactions, and breaks the lump. On a star it plays a sound and effect and
 * reports the star's number to the game manager.
 */
using UnityEngine;

public class epS204C1_Collider_Listener : MonoBehaviour {
	
	public bool warningCollider_Listener = false; // 그림자(경고) 집게인지 체크
	public GameObject effect_Snow_Break; // 눈덩어리 부셔질 때 나타나는 이팩트
	public GameObject effect_Star;  // 별 먹었을 때 이팩트
	public GameObject game_Manager; // 게임매니저
	public GameObject coll_Snow_SE;  // 눈덩어리 브셔질 때 SE 활성화
	public GameObject coll_Star_SE; // 별 먹었을 때 SE 활성화
	public GameObject coll_Warning_SE; // 경고(그림자 집게)  SE 활성화
	public GameObject map_Object; // 맵 
	public GameObject pritevio_Coll_Action; // 도라 액션
	public GameObject boots_Coll_Action; // 부츠 액션
	
	void Start () {
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Matching is by exact object name, so renamed clones or objects with other names are ignored.
	/// </summary>
	void OnTriggerEnter(Collider other) {	
		
		if (warningCollider_Listener) { // 경고 아이템을 먹으면
			if (other.gameObject.name == "snow_lump") coll_Warning_SE.SetActive(true);
		} else {
			string objectName = other.gameObject.name;
			
			if(objectName == "snow_lump") {
				map_Object.SendMessage("Pause_Map");
				
				pritevio_Coll_Action.SetActive(true);
				boots_Coll_Action.SetActive(true);
				coll_Snow_SE.SetActive(true);
				
				break_Snow(other);
			}
			else if(objectName == "star") {
				coll_Star_SE.SetActive(true);
				Star_Effect();
				
				// Get_Star indexes the manager's star_Object and ui_Star_Number arrays with this
				// number, so each star's myNumber must equal its index there.
				game_Manager.gameObject.SendMessage("Get_Star", other.gameObject.GetComponent<epS204C1_Object>().myNumber);
			}
		}		
		
			
	}
	
	void OnTriggerExit(Collider other) {
	}
	
	/// <summary>
	/// The effect spawns at this collider's position, 0.30 further in z, with height forced to 2.
	/// For example, a collider at (1, 0.7, -10) gives an effect at (1, 2, -9.7), which is removed
	/// after 3 seconds.
	/// </summary>
	public void break_Snow(Collider targetObj) {
		targetObj.gameObject.GetComponent<epS204C1_Object>().Endding();
		
		Vector3 effectObjPos;
		effectObjPos = new Vector3();
		
		effectObjPos = gameObject.transform.position;
		effectObjPos.z = effectObjPos.z + 0.30f;
		effectObjPos.y = 2;

		GameObject go_SnowBreak = (GameObject) Instantiate(effect_Snow_Break.gameObject, effectObjPos, effect_Snow_Break.gameObject.transform.rotation);
		go_SnowBreak.gameObject.SetActive(true);
		Destroy(go_SnowBreak, 3);
	}
	
	public void Star_Effect() {
		// The clone appears at the template's own position and is activated explicitly, so the
		// template can stay inactive; the clone is removed after 0.8 seconds.
		GameObject go = (GameObject)Instantiate(effect_Star, effect_Star.gameObject.transform.position, effect_Star.gameObject.transform.rotation);
		go.SetActive(true);
		Destroy(go, 0.8f);
	}
	
	void Main () {
	}
}
