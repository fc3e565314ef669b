/*
 * Reacts to a snowball reaching a witch. The ball is destroyed and a copy of the snow particle is
 * spawned in place. In a game the hit is counted on the controller; in the tutorial the witch is
 * sent back at once. playReaction then shows the dialog for the hit count, and hitWitchScheduler
 * returns the witch and starts the next round outside the tutorial.
 */
using UnityEngine;
using System.Collections;

public class WitchReaction_234 : MonoBehaviour {
	public GameController_234C3 gameController;
	public GameObject Eff_SnowParticle;
	
	public int witchType;
	
	public GameObject Action_hit;
	public GameObject TutorialAction_hit;
	public GameObject[] Dialog_Reaction;
	public GameObject myWitch;
	public Transform Pos_WitchOrigin;
	/// <summary>
	/// Set after a tutorial hit so that playReaction sends the witch back instead of showing a
	/// dialog.
	/// </summary>
	bool noReaction;
	
	public GameObject SuccessCompleteAlert;
	
	public AudioSource Snd_Hit;
	public AudioSource Snd_Flying;
	public AudioSource Snd_FailFlying;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider coll){
		
		if(coll!= null){
			noReaction = false;
			Debug.Log("Debug");
			Destroy( coll.gameObject);
			
			GameObject SP = (GameObject)Instantiate(Eff_SnowParticle);
			SP.transform.position = Eff_SnowParticle.transform.position;
			SP.SetActive(true);
			
			if(gameController.isTutorial){
				if(TutorialAction_hit != null){
					
					TutorialAction_hit.SetActive(true);
					
				}
				hitWitch("true");
				noReaction = true;
			}else{
				Action_hit.SetActive(true);
				noReaction = false;
				gameController.hitCount++;
			}
			Snd_Flying.Stop();
			Snd_Hit.Play();
			
			if(coll.transform.GetChild(0)!= null){
				ParticleEmitter emitter = coll.transform.GetChild(0).gameObject.GetComponent<ParticleEmitter>();
				emitter.transform.parent = coll.transform.parent;
				emitter.emit = false;
			}
		}
		
		
	}
	
	void playReaction(){
		Debug.Log("??");
		SuccessCompleteAlert.SetActive(false);
		if(!noReaction){
			// hitCount was raised on the hit, so the first hit shows entry 0.
			Dialog_Reaction[gameController.hitCount-1].SetActive(true);
		}else{
			hitWitch("true");
		}
	}
	
	/// <summary>
	/// The string "true" always starts the return; any other value does so only when noReaction is
	/// false.
	/// </summary>
	void hitWitch(string isInner){
		
		if(isInner.Equals("true")){
			StartCoroutine(hitWitchScheduler());
		}else{
			if(!noReaction){
				StartCoroutine(hitWitchScheduler());
			}
		}
		
	}
	
	/// <summary>
	/// The witch starts back after 0.5 s, and PlayGame is called 1.5 s later unless in the
	/// tutorial.
	/// </summary>
	IEnumerator hitWitchScheduler(){
		yield return new WaitForSeconds(0.5f);
		Snd_FailFlying.Play();
		iTween.MoveTo(myWitch,iTween.Hash("position",Pos_WitchOrigin,"time",0.8f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		if(!gameController.isTutorial){
			Debug.Log("isTutorial");
		gameController.PlayGame();
		}
	}
}
