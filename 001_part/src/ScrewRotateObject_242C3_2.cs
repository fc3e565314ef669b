/*
 * Turns one screw while the player drags. Each frame while active, the object is aimed at
 * lookUpTarget, and the screw takes its negated z angle. The change in that angle slides the screw
 * along x. Once the screw's x reaches 1.59, it reports success to the controller and is marked
 * done. After that, StartAction and StartGuide ignore it.
 */
using UnityEngine;

public class ScrewRotateObject_242C3_2 : MonoBehaviour {

	public GameController_242C3_2 gameController;

	public GameObject 	lookUpTarget;
	public GameObject 	screw;
	public GameObject 	screwDriver;
	public int 			id;
	public float 		moveSpeed = 0.3f;
	public GameObject 	guideHand;
	public Transform	zoomInCameraPosition;

	private bool 	isRotate;
	private bool 	isSuccess;
	private float 	addRot;
	private Vector3 Direction;
	
	void Start ()
	{
	}
	
	public virtual void StartAction()
	{	
		if(!isSuccess)
			isRotate = true;
	}

	public virtual void StopAction()
	{	
		isRotate = false;
	}

	void Update () 
	{
		if(isRotate)
		{
			float preRot = 0; 
			// Captured before BlooLookAt so this frame's change in z angle can be measured.
			preRot = transform.rotation.eulerAngles.z;
			
			BlooLookAt();
			
			// 회전이동 방지. Check 각도 맞추기
			if(Mathf.Abs(transform.rotation.eulerAngles.z - preRot) < 100)
			{
				// Changes of 100 degrees or more are skipped, which drops frames where euler z
				// wraps (350 to 10 gives 340). A fall from 40 to 30 moves the screw 10 × 0.0001 =
				// 0.001 toward −x.
				if(transform.rotation.eulerAngles.z < preRot)
				{
					float tmp = screw.transform.position.x - Mathf.Abs(transform.rotation.eulerAngles.z - preRot) * 0.0001f;
					
					Vector3 pos = screw.transform.position;
					pos.x = tmp;
					screw.transform.position = pos;
					
					gameController.PlayScrewRotSound();
				}
				else if(transform.rotation.eulerAngles.z > preRot)
				{
					// A rise from 30 to 40 adds 0.001 to x.
					float tmp = screw.transform.position.x + Mathf.Abs(transform.rotation.eulerAngles.z - preRot) * 0.0001f;

					Vector3 pos = screw.transform.position;
					pos.x = tmp;
					screw.transform.position = pos;
					
					gameController.PlayScrewRotSound();
					
					// Caps x at 1.6235, above the 1.59 success threshold, so success can still be
					// reached.
					if( screw.transform.position.x > 1.6235f	)
						
					{
						Vector3 pos2 = screw.transform.position;
						pos2.x = 1.6235f;
						screw.transform.position = pos2;
					}
				}
				else
				{	
					// No angle change this frame silences the screw sound.
					gameController.StopScrewRotSound();
				}
			}
			
			// SuccessRotation runs before isSuccess is set, then the controller resets the driver
			// through CompleteSuccessScene.
			if(screw.transform.position.x >= 1.59f)
			{
				gameController.StopScrewRotSound();
				gameController.SuccessRotation();
				
				isSuccess = true;
								
				StopAction();
				
				CompleteSuccessScene();
			}
		}
	}
	
	public virtual void CompleteSuccessScene()
	{
		gameController.CompleteScrewSuccessScene();
	}
	
	public virtual void BlooLookAt()
	{
		Direction = (lookUpTarget.transform.position -  transform.position).normalized;
		// Points the object's up axis at lookUpTarget, which sets its z angle.
		transform.up = Direction;
		
		// The screw gets the negated z angle with its other axes kept, so it turns opposite to
		// this object.
		float rot = transform.rotation.eulerAngles.z * -1;
		Quaternion sRot = screw.transform.rotation;
		
		Vector3 _Vector;
		_Vector = sRot.eulerAngles;
		_Vector.z = rot;
		sRot.eulerAngles = _Vector;
		
		screw.transform.rotation = sRot;
	}

	public virtual void StartGuide()
	{
		if(!isSuccess)
			guideHand.SetActive(true);
	}

	public virtual GameObject GetScrew()
	{
		return screw;
	}

	public virtual GameObject GetScrewDriver()
	{
		return screwDriver;
	}

	public virtual int GetID()
	{
		return id;
	}

	public virtual void SetSuccess(bool b)
	{
		isSuccess = b;
	}
	
	public virtual bool GetSuccess()
	{
		return isSuccess;
	}
}
