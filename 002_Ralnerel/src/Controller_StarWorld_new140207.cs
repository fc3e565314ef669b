/*
 * Runs a star-field scene driven by the left mouse button and raycasts. Holding the button over an
 * edge check box pans the camera one step toward that edge, within fixed bounds. Holding it over
 * the background plane pulls nearby stars toward the touch point and places or moves a UFO marker.
 * Releasing the button scatters stars near the last touch point, and releasing over the exit
 * button loads the stored return level. When no drag is active, every star drifts in a small wave.
 * The flags bMovingCamera and bMovingStars are short lockouts that coroutines clear after fixed
 * waits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

public class Controller_StarWorld_new140207 : MonoBehaviour 
{
	
	public float targetPointRange = 1f;
	
	public Camera cam;
	public Transform plane_Background;
	/// <summary>
	/// Update compares these transforms to raycast hits; touching one pans the camera one step in
	/// that direction.
	/// </summary>
	public Transform checkBox_Left, checkBox_Right, checkBox_Top, checkBox_Bottom;
	public Transform btn_Exit;
	
	public float speed_Cam=1.5f;

	public List<GameObject> stars;
	
	public List<AudioSource> sounds_Click;
	public AudioSource sound_Star;
	public AudioSource sound_HomeButton;
	
	/// <summary>
	/// The step is clamped so the camera stays within x in [-2.4, 2.4] and y in [43.75, 53.6].
	/// </summary>
	public float distance_CamMove=1;
	
	public Transform preUfo;
	
	/// <summary>
	/// This is the last background hit point with z forced to -3; the drag uses it while the button
	/// is held, and the scatter uses it on release.
	/// </summary>
	private Vector3 touchPos;
	private Vector3 tempPos;
	private bool bDragingStars;
	private bool bMovingStars;
	private bool bMovingCamera;
	

	/// <summary>
	/// Start allocates one slot per entry of stars in each of these arrays, and the star loops read
	/// them by running index.
	/// </summary>
	private Vector3[] m_vec3RandPos;
	private float[] m_fTrailSpeed;
	
	private float[] m_fWaveXTime;
	private float[] m_fWaveYTime;
	private float[] m_fWaveLevel;
	private float[] m_fWaveXSpeed;
	private float[] m_fWaveYSpeed;

	// Use this for initialization
	void Start () 
	{
		int starCount = stars.Count;
		m_vec3RandPos = new Vector3[ starCount ];
		
		m_fTrailSpeed = new float[ starCount ];
		
		m_fWaveXTime = new float[ starCount ];
		m_fWaveYTime = new float[ starCount ];
		m_fWaveLevel = new float[ starCount ];
		m_fWaveXSpeed = new float[ starCount ];
		m_fWaveYSpeed = new float[ starCount ];
		
		int index=0;
		foreach( GameObject go in stars )
		{
			if( go != null )
			{
				// This random offset of length 0.2 is scaled by distance in MoveStars, so gathered
				// stars form a cloud around the touch point instead of stacking on it.
				m_vec3RandPos[ index ] = Random.onUnitSphere * 0.2f;

				// The trail speed falls in [2, 12) and is multiplied by deltaTime to give the
				// Slerp fraction; at 60 fps a speed of 6 moves a star 0.1 of the remaining way
				// each frame.
				m_fTrailSpeed[ index ] = 2 + Random.value * 10f;
			
				
				// The wave amplitude falls in [0.01, 0.05) and the X/Y wave speeds in [3, 5); the
				// wave phases start at 0.
				m_fWaveLevel[ index ] = 0.01f + Random.value * 0.04f;
				
				m_fWaveXSpeed[ index ] = 3 + Random.value * 2f;
				m_fWaveYSpeed[ index ] = 3 + Random.value * 2f;
				
				++index;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if( cam != null )
		{
			if( Input.GetKey( KeyCode.Mouse0 ) && Input.GetMouseButton( 0)  )
			{
				
				// While the game is paused, held input is ignored entirely.
				if( Time.timeScale == 0 )
				{
					return ;
				}
				
				
				Ray inputRay = cam.ScreenPointToRay(Input.mousePosition);
				
				
				
				// RaycastAll reports every collider along the ray up to 100 units, so a check box
				// and the background can both react in the same frame.
				foreach( RaycastHit hit in Physics.RaycastAll(inputRay, 100)  )
				{
					
					if( hit.transform == checkBox_Left )
					{
						// The flag stays set until MoveCamera's 0.15 s wait ends, so holding on a
						// box pans in steps instead of restarting the tween every frame.
						if( !bMovingCamera )
						{
							
							tempPos = cam.transform.position;
							// At the bound this returns from Update, which skips any remaining
							// hits and the idle drift for this frame.
							if( tempPos.x == -2.4f )
							{
								return ;
							}
							
							// For example, x = 2.0 with step 1 becomes 1.0, while -2.0 becomes
							// -3.0 and is clamped to -2.4.
							tempPos.x -= distance_CamMove;
							if( tempPos.x < -2.4f )
							{
								tempPos.x = -2.4f;
							}
							
							StartCoroutine( "MoveCamera", tempPos );
						}
					}
					else if( hit.transform == checkBox_Right )
					{
						if( !bMovingCamera )
						{
							
							tempPos = cam.transform.position;
							if( tempPos.x == 2.4f )
							{
								return ;
							}
							
							tempPos.x += distance_CamMove;
							if( tempPos.x > 2.4f )
							{
								tempPos.x = 2.4f;
							}
							
							StartCoroutine( "MoveCamera", tempPos );
						}
					}
					else if( hit.transform == checkBox_Top )
					{
						if( !bMovingCamera )
						{
							
							tempPos = cam.transform.position;
							if( tempPos.y == 53.6f )
							{
								return ;
							}
							
							tempPos.y += distance_CamMove;
							if( tempPos.y > 53.6f )
							{
								tempPos.y = 53.6f;
							}
							
							StartCoroutine( "MoveCamera", tempPos );
						}
					}
					else if( hit.transform == checkBox_Bottom )
					{
						if( !bMovingCamera )
						{
							
							tempPos = cam.transform.position;
							if( tempPos.y == 43.75f )
							{
								return ;
							}
							
							tempPos.y -= distance_CamMove;
							if( tempPos.y < 43.75f )
							{
								tempPos.y = 43.75f;
							}
							
							StartCoroutine( "MoveCamera", tempPos );
						}
					}
					
					

					
					// This is a separate if, so a background hit is handled even when a check box
					// was hit earlier in the same loop.
					if( hit.transform == plane_Background )
					{
						
						bDragingStars = true;
						
						touchPos = hit.point;
						touchPos.z = -3;
						
						MoveStars( touchPos );

						// This is started every held frame, but the bMovingStars guard inside
						// TouchEffect lets it act at most about once per 0.2 s.
						StartCoroutine( "TouchEffect", touchPos );
						
					}
					
				}
			}
			
			
			if( Input.GetMouseButtonUp(0)  )
			{
				if( bDragingStars )
				{
					// Scattering happens before the flag is cleared, so the idle drift resumes on
					// the next Update.
					RePositionStars( touchPos );
					
					bDragingStars = false;
				}


                Ray inputRay2 = cam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				// A single Raycast returns only the nearest collider, so the exit button reacts
				// only when nothing lies in front of it.
				if (Physics.Raycast(inputRay2, out hit, 100)) 
				{
					if( Time.timeScale == 0 )
					{
						return ;
					}
					
					if( hit.transform == btn_Exit )
					{
						sound_HomeButton.Play();
						StartCoroutine( "GoToHomeWorld" );
					}
				}
			}
			
			// During a drag, stars farther than 9 units from the touch point are not moved at all.
			if (!bDragingStars)
			{
				IdleStars();
			}
			
			
		}
		
	}
	/// <summary>
	/// Adds a small sine/cosine offset to each star's current position and slerps toward it, then
	/// advances the wave phases, so stars wander in place.
	/// </summary>
	void IdleStars()
	{
		float xDis, yDis;
		Vector3 destPos;
		
		int index=0;
		foreach( GameObject go in stars )
		{
			if( go != null )
			{
				xDis = Mathf.Sin( m_fWaveXTime[index] ) * m_fWaveLevel[ index ];
				yDis = Mathf.Cos( m_fWaveYTime[index] ) * m_fWaveLevel[ index ];
				
				destPos = go.transform.position + new Vector3( xDis, yDis, 0 );

				go.transform.position = Vector3.Slerp( go.transform.position, destPos, Time.deltaTime * m_fTrailSpeed[ index ] );
				
				
				m_fWaveXTime[index] += Time.deltaTime * m_fWaveXSpeed[ index ];
				m_fWaveYTime[index] += Time.deltaTime * m_fWaveYSpeed[ index ];
				
				
				
				
			}
			
			++index;
		}
	}
	
	/// <summary>
	/// Pulls each star within 9 units toward pos plus its wave offset plus its random offset scaled
	/// by (2 + 2·dis). A star 3 units away gets 0.2 × 8 = 1.6 units of spread.
	/// </summary>
	void MoveStars( Vector3 pos )
	{
		float dis;
		float xDis, yDis;
		Vector3 destPos;
		
		int index=0;
		foreach( GameObject go in stars )
		{
			if( go != null )
			{
				dis = Vector3.Distance( go.transform.position, pos );
				if (Mathf.Abs(dis) < 9)
				{
					xDis = Mathf.Sin( m_fWaveXTime[index] ) * m_fWaveLevel[ index ];
					yDis = Mathf.Cos( m_fWaveYTime[index] ) * m_fWaveLevel[ index ];
					
					destPos = pos + new Vector3( xDis, yDis, 0 ) + m_vec3RandPos[ index ] * (2+ dis * 2f ) ;
					
					go.transform.position = Vector3.Slerp( go.transform.position, destPos, Time.deltaTime * m_fTrailSpeed[ index ] );
					
					
					m_fWaveXTime[index] += Time.deltaTime * m_fWaveXSpeed[ index ];
					m_fWaveYTime[index] += Time.deltaTime * m_fWaveYSpeed[ index ];
				}
				
				++index;
				
			}
		}
	}
	
	/// <summary>
	/// Tweens each star within 5 units over 2.5 s to a random spot at radius 1 to 6 around pos,
	/// keeping pos.z.
	/// </summary>
	void RePositionStars( Vector3 pos )
	{
		float dis;
		float angle, range, xDis, yDis;
		
		
		foreach( GameObject go in stars )
		{
			if( go != null )
			{
				dis = Vector3.Distance( go.transform.position, pos );
				if (Mathf.Abs(dis) < 5)
				{
					
					
					angle = Random.value * 360;
					range = 1 + Random.Range( 0f, 5f );

					xDis = Mathf.Sin( angle ) * range;
					yDis = Mathf.Cos( angle ) * range;
					
					iTween.MoveTo(go, new Vector3( xDis + pos.x, yDis + pos.y, pos.z ), 2.5f );

				}
				
			} // end if
			
		} //end foreach
	}

	
	/// <summary>
	/// Spawns preUfo at pos when no object tagged "UFO" exists, otherwise sends that object a
	/// "Position" message; the star sound starts only if it is not already playing.
	/// </summary>
	IEnumerator TouchEffect( Vector3 pos  )
	{
		if( !bMovingStars )
		{
		
			bMovingStars = true;
			GameObject ufo = GameObject.FindGameObjectWithTag("UFO");
			if( ufo == null )
			{
				Instantiate( preUfo, pos, Quaternion.identity );
			}
			else
			{
				ufo.SendMessage( "Position", pos );
			}
			
			if( !sound_Star.isPlaying )
			{
				sound_Star.Play();
			}
			
			yield return new WaitForSeconds( 0.2f );
			
			bMovingStars = false;
		}
	}
	
	

	
	
	/// <summary>
	/// Stops any tween running on the camera, then starts a linear tween at speed_Cam whose
	/// completion calls OnITweenComplete with CutsceneStep.Action.MoveTo. The lock clears after
	/// 0.15 s rather than at the tween's end, so a held press can retarget the camera mid-flight
	/// from wherever it is.
	/// </summary>
	IEnumerator MoveCamera( Vector3 pos  )
	{
		bMovingCamera = true;
		
		GameObject camObject = cam.transform.gameObject;
		iTween.Stop( camObject );
		
		Vector3 posBak = camObject.transform.position;
		
		Vector3 posToGo = pos;
		

		iTween.EaseType easeType = iTween.EaseType.linear;
		
		iTween.MoveTo( camObject, iTween.Hash("position", posToGo,
		                                      "speed", speed_Cam,
                                              "oncomplete", "OnITweenComplete",
		                                      "oncompleteparams", CutsceneStep.Action.MoveTo,
		                                      "easetype", easeType)
		);

		yield return new WaitForSeconds( 0.15f );
		
		
		bMovingCamera = false;
	}
	
	/// <summary>
	/// Loads the level index stored under the PlayerPrefs key, then writes 999 back to that key.
	/// </summary>
	IEnumerator GoToHomeWorld()
	{
		Application.LoadLevel( PlayerPrefs.GetInt( "Return Level1 Episode Index" ) );
		PlayerPrefs.SetInt( "Return Level1 Episode Index", 999 );
		
		yield return null;
	}
}
