/*
 * Scrolls three river segments left by 0.035 * speedIndex per fixed update. Each segment that
 * passes nextRiverPos[3] wraps back to a start marker: segment 0 to nextRiverPos[2], segment 1 to
 * [0] and segment 2 to [1]. SpeedUp and EndLoopAction forward the change to the two uvScrolling
 * objects and set the segment speed.
 */
using UnityEngine;

public class e204_C2_RiverMoveController : MonoBehaviour {	
	public GameObject[] riverObj;
    public Transform[] nextRiverPos;	
	public GameObject[] uvScrolling;
	
	private bool stopLeftMoveLoopBool;
    private bool updateLeftMoveBool;

    private Vector3 tempPos01;
    private Vector3 tempPos02;
    private Vector3 tempPos03;
	
	private float speedIndex = 1;
    
    void Start () {		
    
    }
    
    void Update () {       

    }

    void FixedUpdate () {
		Vector3 objPos01 = riverObj[0].transform.position;
		Vector3 objPos02 = riverObj[1].transform.position;
		Vector3 objPos03 = riverObj[2].transform.position;
		
        if ( stopLeftMoveLoopBool == false )
        {
            // When updateLeftMoveBool is true, the last computed tempPos values are written again
            // instead of new ones.
            if ( updateLeftMoveBool == false )
            {
                float moveAddPosX01 = objPos01.x - 0.035f * speedIndex;
                float moveAddPosX02 = objPos02.x - 0.035f * speedIndex;
                float moveAddPosX03 = objPos03.x - 0.035f * speedIndex;
                
                tempPos01 = new Vector3(moveAddPosX01, objPos01.y, objPos01.z);
                tempPos02 = new Vector3(moveAddPosX02, objPos02.y, objPos02.z);
                tempPos03 = new Vector3(moveAddPosX03, objPos03.y, objPos03.z);

                // A wrapped segment takes the marker's full position, which drops whatever
                // distance it overshot.
                if ( tempPos01.x < nextRiverPos[3].position.x )
                {
                    tempPos01 = nextRiverPos[2].position;
                }
                if ( tempPos02.x < nextRiverPos[3].position.x )
                {
                    tempPos02 = nextRiverPos[0].position;
                }
                if ( tempPos03.x < nextRiverPos[3].position.x )
                {
                    tempPos03 = nextRiverPos[1].position;
                }
            }
            
            riverObj[0].transform.position = tempPos01;
            riverObj[1].transform.position = tempPos02;
            riverObj[2].transform.position = tempPos03;
        }
    }
    
	void SpeedUp(int Index)
	{			
		Debug.Log("LakeLoop SpeedUp SpeedUp");
		uvScrolling[0].SendMessage("SpeedUp", Index, SendMessageOptions.DontRequireReceiver);
		uvScrolling[1].SendMessage("SpeedUp", Index, SendMessageOptions.DontRequireReceiver);
		// Index 0 gives 1.5, Index 4 gives 1.5 * 2.2 = 3.3, and Index 10 gives 6.
		speedIndex = 1.5f * (1 + 0.3f * Index);
	}
	
	void EndLoopAction()
	{
		Debug.Log("EndLoopAction EndLoopAction");
		// SpeedUp(0) multiplies the UV speed by 1, so the texture keeps its current rate while the
		// segments move at a fixed 2.5.
		uvScrolling[0].SendMessage("SpeedUp", 0, SendMessageOptions.DontRequireReceiver);
		uvScrolling[1].SendMessage("SpeedUp", 0, SendMessageOptions.DontRequireReceiver);
		speedIndex = 2.5f;
	}
}
