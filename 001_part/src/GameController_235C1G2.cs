/*
 * Runs a key-to-lock matching game from touch or mouse messages. HitObject picks up a key named
 * KeyTri, KeyCircle or KeySquare. DragObject lights the ui_mouseOver slot for any lockCenterPoint
 * within 0.3 units of that key and records the lock's index. ActionObject, on release, compares
 * the index with the key's ID. A match shows the success key, hides the dragged key and counts a
 * success; otherwise the key is sent home with a fail sound. hitObject and nowNearObjectNumber
 * carry state between these calls, and End shows the final dialog after three successes.
 */
using UnityEngine;
using System;

[System.Serializable]
public class GameController_235C1G2 : MonoBehaviour
{
    public WaitingMessage2      waitMessage;

    public Touch_Controller     touchController;
    public GameObject[]         ui_key;
    public GameObject[]         ui_mouseOver;    
    public Transform[]          lockCenterPoint;
    public GameObject           failSound;
    public GameObject           touchSound;
	
    public GameObject[]         dialogFail;
    public GameObject[]         dialogSuccess;
    public GameObject           dialogEnd;

	/// <summary>
	/// World-space distance under which a lock counts as near the dragged key.
	/// </summary>
	float						_goodDistance		    = 0.3f;
	GameObject					hitObject;
	int							successCount;
	/// <summary>
	/// -1 means no lock in range; 0, 1 and 2 stand for the lock names KeyTri, KeySquare and
	/// KeyCircle and for the matching ui_mouseOver slots.
	/// </summary>
	int							nowNearObjectNumber		= -1;
		
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    //터치, 마우스가 가눼이트된 오브젝트 위에 올라가 있을 경우 해당 함수 수행..변수와 메시지명은 변경 가능
    public virtual void HitObject(Transform t)
    {
        if (t != null)
        {
            var gameObjectName      = t.transform.gameObject.name.ToString();

            if (gameObjectName == "KeyTri"  || gameObjectName == "KeyCircle" || gameObjectName == "KeySquare")
            {
                // Only these three names are kept; hovering any other object leaves an earlier
                // hitObject in place.
                hitObject           = t.transform.gameObject;  
                touchSound.SetActive(true);
            }
        }
    }
    
    //터치, 마우스가 가눼트된 오브젝트 위에 올라가 있지 않을 때 수행..변수와 메시지명은 변경 가능
    public virtual void NULLHitObject()
    {
    }

    //터치, 마우스가 오브젝트를 눌렀을때 수행..변수와 메시지명은 변경 가능
    //여자 키 근처에 남자키가 있다면 표시를 나타냄...
    public virtual void DragObject(Transform t)
    {
        float           distance        = 0f;
        if (hitObject)
        {
            // Cleared before the loop so that leaving every lock's range removes the highlight. If
            // several locks are in range, the last one in lockCenterPoint order wins.
            nowNearObjectNumber             = -1;
            ui_mouseOver[0].SetActive(false);
            ui_mouseOver[1].SetActive(false);
            ui_mouseOver[2].SetActive(false);
            foreach (var more in lockCenterPoint)
            {
                //현재 키 위치와 잠금 위치의 거리를 계산함.
                distance                    = Vector3.Distance(hitObject.transform.position, more.position);

                if (distance < _goodDistance)
                {               
                    var nowLockNear         = more.gameObject.name.ToString();
                    //단순한 코딩..
                    if (nowLockNear == "KeyTri")
                    {
                        ui_mouseOver[0].SetActive(true);
                        ui_mouseOver[1].SetActive(false);
                        ui_mouseOver[2].SetActive(false);
                        nowNearObjectNumber = 0;
                    }
                    else if (nowLockNear == "KeySquare")
                    {
                        ui_mouseOver[0].SetActive(false);
                        ui_mouseOver[1].SetActive(true);
                        ui_mouseOver[2].SetActive(false);
                        nowNearObjectNumber = 1;
                    }
                    else if (nowLockNear == "KeyCircle")
                    {
                        ui_mouseOver[0].SetActive(false);
                        ui_mouseOver[1].SetActive(false);
                        ui_mouseOver[2].SetActive(true);
                        nowNearObjectNumber = 2;
                    }
                }
            }         
        }        
    }    

    //터치, 마우스 다운 후 업 이벤트에 한번만 수행되는 메시지...
    //거리가 만족 떨어져 있으면 가이트 특정 위치로 이동하여 락을 건다..손뗄때 자석역할..
    public virtual void ActionObject(Transform t)
    {
		if (hitObject)
		{
			// Key ids must follow the same numbering as nowNearObjectNumber. For example, a key
			// with id 1 dropped while the KeySquare lock is near (index 1) succeeds.
			if (nowNearObjectNumber >= 0 && nowNearObjectNumber == ((Key_235C1G2)hitObject.GetComponent(typeof(Key_235C1G2))).GetID())
			{
				hitObject.SendMessage("ShowSuccessKey");			
                hitObject.SetActive(false);

                // The integer Random.Range excludes its upper bound, so any index from 0 to
                // Length-1 can be picked.
                dialogSuccess[UnityEngine.Random.Range(0, dialogSuccess.Length)].SetActive(true);

				successCount++;
			}
			else
			{
                hitObject.transform.gameObject.SendMessage("GotoBasePosition");
                failSound.SetActive(true);

                dialogFail[UnityEngine.Random.Range(0, dialogFail.Length)].SetActive(true);
			}
			ui_mouseOver[0].SetActive(false);
            ui_mouseOver[1].SetActive(false);
            ui_mouseOver[2].SetActive(false);
            // With this cleared, later drags and releases do nothing until HitObject picks up a
            // key again.
            hitObject                   = null;
			nowNearObjectNumber         = -1;
		}

        // Checked on every release, so once three successes are reached End runs again on each
        // later release.
        if (successCount >= 3)          End();
    }

	public virtual void End()
	{
        dialogEnd.SetActive(true);
	}


    public virtual void Main()
    {
    }
}
