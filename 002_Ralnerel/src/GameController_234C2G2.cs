/*
 * Runs a four-round tap game: the idle timer in Update shows a random wait dialog, and a mouse
 * release on an object whose name's first underscore part is "Coll" starts a scripted drier round
 * for the index after the underscore. Each round moves ActionDrier to the matching Drier pose,
 * sprays water, advances the snow to its next stage and returns the drier. GameCount then enables
 * the next collider through StartGame, or shows Dialog_Complete after the fourth round. The timer
 * is stopped during a round and restarted by StartGame.
 */
using UnityEngine;
using System.Collections;

public class GameController_234C2G2 : MonoBehaviour {

	public Camera targetCam;		//위치 연산용
	public GameObject target;		//누른 오브젝트 정보

	public GameObject[] Colliders;
	public GameObject Snow_all;
	public GameObject Snow_1hole;
	public GameObject Snow_2hole;
	public GameObject Snow_3hole;
	public GameObject Snow_4hole;
	public GameObject[] Drier;
	/// <summary>
	/// Rounds finished so far; StartGame uses it to pick which Colliders entry to enable.
	/// </summary>
	int GameCount = 0;

	public GameObject Dialog_Complete;

	//particle emitter
	public ParticleEmitter[] waterParticle; 

	/// <summary>
	/// Starts true, so no wait dialog appears before StartGame calls timerStart.
	/// </summary>
	private bool isStop = true;
	
	private float stime;
	public float waitTime;
	
	public GameObject[] Dialog_Wait;


	public AudioSource Snd_Touch;
	
	public GameObject HandGuide;
	
	public GameObject[] Appear_Eff;

	public GameObject ActionDrier;
	public Transform ActionDrierOrigin;
	

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Resetting stime here means a full waitTime passes before the first prompt.
	/// </summary>
	void timerStart()
	{
		stime = 0;
		isStop = false;
	}
	void timerStop()
	{
		isStop = true;
		stime = 0;
	}
	
	
	// Update is called once per frame
	void Update () {
			// Idle prompt: with waitTime 5, a dialog appears every 5 s until a tap stops the
			// timer. Random.Range(0,2) on ints returns 0 or 1, so it picks Dialog_Wait[0] or [1].
			if(!isStop)
			{
				stime += Time.deltaTime;
				if(stime >= waitTime)
				{			
					int rndIndex = Random.Range(0,2);
					Dialog_Wait[rndIndex].SetActive(true);
					stime = 0;
				}
			}
		if(Input.GetMouseButtonUp(0)){
			GameObject targetObject = GetTouchObject();
			// Split('_') turns "Coll_2" into ["Coll","2"], so the object name's prefix decides if
			// it is a target.
			if( (targetObject != null) && (targetObject.name.Split('_')[0].Equals("Coll"))) {
					if(HandGuide.activeSelf)
					{
						HandGuide.SetActive(false);
					}
					Snd_Touch.Play();
					
					// The second name part must parse as an int and index Drier, waterParticle and
					// Appear_Eff. A name with no part after the underscore throws here.
					int targetIndex = int.Parse(targetObject.name.Split('_')[1]);
					timerStop();
					SettingSequence(targetIndex);
					// The tapped collider is hidden so the same target cannot start a second
					// round.
					targetObject.SetActive(false);
					
			}
		}
	}
	void firstStartGame()
	{
			StartGame(GameCount);
			HandGuide.SetActive(true);
			ActionDrier.SetActive(true);
	
	}
	
	
	void StartGame(int index)
	{
		timerStart();
		Colliders[index].SetActive(true);
	}
	
	void SettingSequence(int index)
	{
		StartCoroutine( Scheduler_SettingSequence(index) );
	}
	
	/// <summary>
	/// Round timing: 0.5 s move, 4 s spray, 0.5 s pause, snow change, then 2 s for the return,
	/// about 7 s in all.
	/// </summary>
	IEnumerator Scheduler_SettingSequence(int index)
	{
		iTween.MoveTo(ActionDrier,iTween.Hash("position",Drier[index].transform,"time",0.5f,"easetype",iTween.EaseType.linear));		//이동
			iTween.RotateTo(ActionDrier, iTween.Hash("rotation",Drier[index].transform, "time", 0.3f,"easetype",iTween.EaseType.linear)); //회전
		
		yield return new WaitForSeconds(0.5f);
		// The moving drier is swapped for the posed Drier object in the same place.
		ActionDrier.SetActive(false);
		Drier[index].SetActive(true);
		waterParticle[index].emit = true;
		yield return new WaitForSeconds(4.0f);
		Drier[index].GetComponent<AudioSource>().Stop();
		waterParticle[index].emit = false;
		yield return new WaitForSeconds(0.5f);
		SnowChanger(index);
		Drier[index].SetActive(false);
		
		ActionDrier.SetActive(true);
		
		
		iTween.MoveTo(ActionDrier,iTween.Hash("position",ActionDrierOrigin,"time",0.5f,"easetype",iTween.EaseType.linear));		//이동
		iTween.RotateTo(ActionDrier, iTween.Hash("rotation",ActionDrierOrigin, "time", 0.5f,"easetype",iTween.EaseType.linear)); //회전
		yield return new WaitForSeconds(2.0f);
		
		GameCount++;
		// The fourth finished round ends the game, so StartGame is not asked for a fifth collider.
		if(GameCount >= 4)
		{
			Dialog_Complete.SetActive(true);
			ActionDrier.SetActive(false);
		}else{
		StartGame(GameCount);
		}
	}

	/// <summary>
	/// Each case hides the previous snow stage and shows the next, so the stages only line up when
	/// index comes in order 0 to 3. Any other index changes no snow but still shows
	/// Appear_Eff[index].
	/// </summary>
	void SnowChanger(int index)
	{
		Appear_Eff[index].SetActive(true);
		
		switch(index)
		{
			case 0:
				Snow_all.SetActive(false);
				Snow_1hole.SetActive(true);			
				break;
			case 1:
				Snow_1hole.SetActive(false);
				Snow_2hole.SetActive(true);			
				break;
			case 2:
				Snow_2hole.SetActive(false);
				Snow_3hole.SetActive(true);			
				break;
			case 3:
				Snow_3hole.SetActive(false);
				Snow_4hole.SetActive(true);			
				break;
		}
	}
	
	// 마우스 위치의 오브젝트를 반환하는 함수
	GameObject GetTouchObject(){
		RaycastHit hit;
		GameObject target = null;
		Ray ray = targetCam.ScreenPointToRay(Input.mousePosition);

		// No maximum distance is passed, so a hit at any range along the ray counts. The method
		// returns null on a miss.
		if (Physics.Raycast(ray.origin, ray.direction * 10,out hit)){
			target = hit.collider.gameObject;
		}

		return target;
	}
	
	/// <summary>
	/// While the button is held, stores the object under the pointer in target each frame; yield
	/// return 0 waits one frame.
	/// </summary>
	IEnumerator draging(){
		while(Input.GetMouseButton(0)){
			target = GetTouchObject();
			if(target != null){ 
			
			}
			yield return 0;
		}
	}
}
