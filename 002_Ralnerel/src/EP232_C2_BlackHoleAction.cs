/*
 * Spawns waves of debris that fly into this object while spinning and shrinking, with a set number
 * of waves per run. StartBlackHole destroys all debris from earlier runs and sets the wave count
 * from its string argument. It then spawns one wave at once and restarts a coroutine that spawns
 * another wave every fRegenTime seconds while waves remain. Each wave's debris waits in
 * Destroy_List through one more wave before it is destroyed, so it has time to finish its flight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP232_C2_BlackHoleAction : MonoBehaviour {
	
	public GameObject[] Debris;

	public int nLoopCount = 3;
	public float fRegenTime = 3f;

	public float fMinMoveTime = 2f;
	public float fMaxMoveTime = 4f;

	public float fMinScaleRate = 0.1f;

	public float fMinScaleDebri = 2f;
	public float fManScaleDebri = 4f;

	private bool isStart;

	private List<GameObject> Debris_List = new List<GameObject>();
    private List<GameObject> Destroy_List = new List<GameObject>();

	private float fCheckRegenTime = 0;

	void Start () {
	
	}
	
	public void StartBlackHole( string strIndex ) {
		// The argument must parse as an integer. For example, "3" gives one wave at once plus two
		// timed waves, because CreateDebris decrements the count before it spawns and the
		// coroutine only spawns while the count is above zero.
		nLoopCount = int.Parse( strIndex );
        
		if ( Destroy_List.Count > 0 ) {
			foreach( GameObject debris in Destroy_List ) {
				Destroy( debris );
			}
			
            Destroy_List.Clear();
        }
		
        if ( Debris_List.Count > 0 ) {
            foreach( GameObject debris in Debris_List ) {
				Destroy( debris );
            }

            Debris_List.Clear();
        }

		// Stopping the coroutine by name before starting it again keeps two regen timers from
		// running at once after a restart.
		StopCoroutine("CreateDebrisCoroutine");
		fCheckRegenTime = 0;
		CreateDebris();
		StartCoroutine("CreateDebrisCoroutine");
	}
    
    public void CreateDebris() {
        nLoopCount--;

		if ( Destroy_List.Count > 0 ) {
			foreach( GameObject debris in Destroy_List ) {
				Destroy( debris );
			}
			
            Destroy_List.Clear();
        }

        if ( Debris_List.Count > 0 ) {
            Destroy_List.AddRange( Debris_List );

            Debris_List.Clear();
        }

        foreach ( GameObject template in Debris ) {
			GameObject tmp = Instantiate( template, template.transform.position, template.transform.rotation ) as GameObject;
            tmp.SetActive( true );

            Debris_List.Add( tmp );
			
			// Each axis gets its own random scale between fMinScaleDebri and fManScaleDebri, so
			// the debris is stretched unevenly.
			tmp.transform.localScale = new Vector3( Random.Range( fMinScaleDebri, fManScaleDebri ), Random.Range( fMinScaleDebri, fManScaleDebri ), Random.Range( fMinScaleDebri, fManScaleDebri ) );

            iTween.RotateBy(tmp.gameObject,iTween.Hash("x",Random.Range(-3f,3f), 
                                                     "y",Random.Range(-3f,3f), 
                                                     "z",Random.Range(-3f,3f),
                                                     "time",15f,
                                                     "easetype",iTween.EaseType.linear,
                                                     "looptype",iTween.LoopType.loop
                                                     ));

			float fMoveTime = Random.Range(fMinMoveTime,fMaxMoveTime);

			iTween.MoveTo( tmp, iTween.Hash(
				"position", gameObject.transform.position, 
				"time", fMoveTime,
				"easetype", iTween.EaseType.easeInQuad));
			
			// The scale and move tweens share fMoveTime and the same easing, so each piece reaches
			// fMinScaleRate of its size just as it arrives.
			iTween.ScaleTo(tmp.gameObject, iTween.Hash(
				"scale", tmp.transform.localScale * fMinScaleRate,
                "time", fMoveTime,
	            "easetype",iTween.EaseType.easeInQuad));
        }
    }

	IEnumerator CreateDebrisCoroutine() {
		while( true ) {
			fCheckRegenTime += Time.deltaTime;

			if ( fCheckRegenTime >= fRegenTime ) {
				fCheckRegenTime = 0;

				if ( nLoopCount > 0 ) {
					CreateDebris();
				}
			}
			yield return null;
		}
	}

	public void StopBlackHole() {

	}
}
