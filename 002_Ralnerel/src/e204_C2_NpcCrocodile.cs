/*
 * Moves this object along x on each physics step: rightward toward crocodileMovePos[1] while the
 * crocodile is shown, and leftward back to crocodileMovePos[0] while it is hidden, at a rate
 * scaled by speedIndex. ViewCrocodile and ViewOffCrocodile flip the direction and set the speed;
 * the review controller reaches them by SendMessage, passing its tap count. Crossing
 * crocodileMovePos[2] on the way in activates one of two crocodileObj at random, once per trip.
 */
using UnityEngine;

public class e204_C2_NpcCrocodile : MonoBehaviour {	
    public Transform[] crocodileMovePos;
	
	private bool stopMoveLoopBool;
	private bool updateStopMoveBool;
	private bool viewCrocodileBool;
	private bool crocodileSoundBool;
	private bool souncStartBool;
	private bool bgmCheckBool;
	
	public GameObject[] crocodileObj;
	public GameObject[] crocodileActionObj;
	public GameObject crocodileAppear;
	
	public GameObject crocodileBGM;
	
	private Vector3 tempPos01;
	
	private float speedIndex = 1; 
		
    void Start () {		
			
    }
    
    void Update () {    

    }
    
    void FixedUpdate () {		
		Vector3 objPos01 = this.gameObject.transform.position;
				
        if ( updateStopMoveBool == false )
        {
			float moveAddPosX;
			
			if ( viewCrocodileBool == true ) 
			{
				// Each step is 0.035 units per fixed update times speedIndex; after
				// ViewCrocodile(2) that is 0.035 * 1.4 = 0.049.
				moveAddPosX = objPos01.x + 0.035f * speedIndex;
				
				if ( bgmCheckBool == false ) 
				{
					crocodileBGM.SetActive(true);
					bgmCheckBool = true;
				}				
			}
			else
			{
				moveAddPosX = objPos01.x - 0.035f * speedIndex;
				
				// Clearing souncStartBool here lets the next approach pick a crocodile object
				// again.
				crocodileActionObj[0].SetActive(false);
				crocodileActionObj[1].SetActive(false);
				crocodileActionObj[2].SetActive(false);
				
				souncStartBool = false;				
                                
                if ( bgmCheckBool == true ) 
				{
					bgmCheckBool = false;
					crocodileBGM.SetActive(false);
				}
			}
			
			tempPos01 = new Vector3(moveAddPosX, objPos01.y, objPos01.z);                                                   
            
			if ( viewCrocodileBool == true )
			{
				if ( tempPos01.x > crocodileMovePos[1].position.x )
				{
					// The whole marker position is taken, so y and z also snap to it.
					tempPos01 = crocodileMovePos[1].position;
				}
				
				// crocodileSoundBool is only cleared at the left end, so the random pick happens
				// once per full out-and-back trip.
				if ( tempPos01.x > crocodileMovePos[2].position.x && crocodileSoundBool == false )
				{
					crocodileSoundBool = true;
					
					if ( souncStartBool == false ) 
					{
						// Integer Random.Range excludes the upper bound, giving 0 or 1.
						int ran = Random.Range(0, 2);
						crocodileObj[ran].SetActive(true);
						souncStartBool = true;						
					}
				}
			}
			else
			{
				if ( tempPos01.x < crocodileMovePos[0].position.x )
				{
					tempPos01 = crocodileMovePos[0].position;					
					crocodileSoundBool = false;
				}	
			}
            this.gameObject.transform.position = tempPos01;        
        }
        else
        { 
            Vector3 tempPos04 = this.gameObject.transform.position;
            this.gameObject.transform.position = tempPos04;            
        }
    }
	
	void ViewCrocodile(int Index)
    {
        viewCrocodileBool = true;
		SpeedIndex(Index);			
		crocodileBGM.SetActive(true);
		crocodileAppear.SetActive(true);
    }
	
	void ViewOffCrocodile(int Index)
	{
		viewCrocodileBool = false;
				
		SpeedDown(Index);
		crocodileAppear.SetActive(false);
	}
	
	void SpeedIndex(int Index)
	{
		// Index 0 gives 1.0 and Index 4 gives 1.8.
		speedIndex = 1 * (1 + 0.2f * Index);
	}
	
	void SpeedDown(int Index)
	{
		// Retreat speed follows the count passed in: Index 3 gives 0.6, and Index 0 gives 0, which
		// leaves the crocodile where it is.
		speedIndex = 0.2f * Index;
	}
}
