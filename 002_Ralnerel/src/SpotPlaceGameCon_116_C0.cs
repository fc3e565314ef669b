/*
 * Lets the player drag a camera panel around the screen while touch is enabled. The panel follows
 * the pointer, a drag sound plays, and speaking characters and the waiting cut scene are stopped.
 * When the ray under the pointer hits one of spotPlaceColliders, touch is disabled, that collider
 * is hidden and the cut scene at the same index is shown. After five seconds without dragging, the
 * waiting cut scene reappears.
 */
using UnityEngine;

public class SpotPlaceGameCon_116_C0 : MonoBehaviour
{
	public GameObject[] speakCharacters;
	public GameObject[] spotPlaceColliders;
	public GameObject[] spotCutScenes;
	public GameObject waitCutScene;
	public GameObject reStartCutScene;

	public GameObject camPanel;
	public GameObject induceEff;

	public AudioSource dragSound;
	public Camera cam;

	private int findCnt;
	private float checkTime = float.MaxValue;
	private bool isTouchEnable = false;
	
	void Start ()
	{
		// Single touch keeps the mouse position on one finger.
		Input.multiTouchEnabled = false;
	}

	void Update ()
	{
		if(Input.GetMouseButton(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			induceEff.SetActive(false);
			
			if(!dragSound.isPlaying)
			{
				dragSound.Play();
			}
			
			// Uses the panel's depth relative to the camera as the distance, so the panel keeps
			// its z.
			camPanel.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, camPanel.transform.position.z-cam.transform.position.z));

			waitCutScene.SetActive(false);
			waitCutScene.SendMessage("EndCutScene",SendMessageOptions.DontRequireReceiver);
			
			checkTime = Time.time;	

			foreach(GameObject character in speakCharacters)
			{
				character.audio.Stop();
			}

			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{		
				GameObject hitObject = hit.transform.gameObject;

				for(int i=0; i<spotPlaceColliders.Length; i++)
				{
					if(hitObject == spotPlaceColliders[i])
					{
						Debug.Log(hitObject.name);
						SetIsTouchDisable();
						dragSound.Stop();

						spotPlaceColliders[i].SetActive(false);
						// Colliders and cut scenes are paired by array index.
						spotCutScenes[i].SetActive(true);
						break;
					}
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			dragSound.Stop();
		}
			
		if(checkTime+5 < Time.time)
		{
			waitCutScene.SetActive(true);
			checkTime = float.MaxValue;	// 여운 자르기
		}
	}
		
	void SetIsTouchEnable()
	{
		isTouchEnable = true;
		checkTime = Time.time;
	}
	
	void SetIsTouchDisable()
	{
		isTouchEnable = false;
		checkTime = float.MaxValue;	// 여운 자르기
	}
	
	void ShowInduce()
	{
		induceEff.transform.position = new Vector3(camPanel.transform.position.x, camPanel.transform.position.y,induceEff.transform.position.z);
		induceEff.SetActive(true);
	}
}
