/*
 * This script runs a find-the-items scene. A left click raycasts from the main camera, but only
 * while touch is enabled and time is not paused, and it remembers the hit object only if it is
 * tagged "CollisionBox". SetTargetCamera, invoked separately, matches that object by name against
 * the interaction, gimmick and answer lists. It starts the action item at the same index, and once
 * every distinct answer has been found it starts the ending a single time. Touch enabling is
 * toggled from outside and mirrored to moveCharacter. While touch is enabled, waitActionItem fires
 * every waitDelayTime seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 게임 핵심 스크립트
[Serializable]
public class Controller_ClickMove_E201_W4_ispy_key : MonoBehaviour
{
   	// 캐릭터 관련
   	public GameObject moveCharacter;
   	
   	// 동장에서의 이벤트 아이템 관련
	public GameObject[] actionItem_FindInteractionItems;
    /// <summary>
    /// This array is parallel to actionItem_FindInteractionItems. A hit named like
    /// interactionItems[k] starts actionItem_FindInteractionItems[k], so both arrays must keep the
    /// same order.
    /// </summary>
    public GameObject[] interactionItems;
    
    // 엔딩씬 관련
    public GameObject actionItem_Ending;
    
    // 동작에서의 이벤트 아이템 관련(검색 키 눌러야하는)
    public GameObject[] actionItem_GimmickInteractionItems;
    /// <summary>
    /// This array is paired by index with actionItem_GimmickInteractionItems, in the same way as
    /// the interaction arrays.
    /// </summary>
    public GameObject[] gimmickInteractionItems;
    
    // 정답 조합 아이템 관련
    public GameObject[] answerItems;
    
    // 시작, 무반응 연출씬 관련
    public GameObject startActionItem;
    public GameObject waitActionItem;
    /// <summary>
    /// This is the number of seconds after the last touch enable, or the last wait action, before
    /// waitActionItem fires again.
    /// </summary>
    public float waitDelayTime;
    
    // 터치 유도 메시지 관련
    public GameObject touchInduceEff;
    
    /// <summary>
    /// This flag latches once the ending has started, so further calls to SetTargetCamera cannot
    /// restart it.
    /// </summary>
    private bool bItemEnd;
    
    // 레이케스팅으로 받아온 오브젝트 값
    private GameObject targetObject;
    
    // 찾은 값
    private int findCount;
    /// <summary>
    /// findCount is raised only when Add succeeds, so it always equals the number of entries in
    /// this set.
    /// </summary>
    private HashSet<GameObject> foundAnswers = new HashSet<GameObject>();
    
    // 터치 가능 기능
    private bool isTouchEnable;
    
    // 체크 타임
    private float checkTime;
    
    public virtual void Start()
    {
        findCount = 0;
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        
        // Touch starts disabled, so clicks are ignored until something calls SetIsTouchEnable.
        SetIsTouchDisable();     
    }
    
    public virtual void Update()
    {
        if(Input.GetMouseButtonDown(0) && isTouchEnable) {
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit)) {
                // The pause check comes after the hit, so a click while paused changes nothing,
                // not even the touch-induce effect.
                if(Time.timeScale == 0) return;
                
                if(touchInduceEff.activeSelf) SetTouchInduceEffDisable();
                
                // A hit on any collider without this tag clears targetObject. A click that hits
                // nothing leaves the previous target in place.
                if(hit.transform.tag == "CollisionBox") targetObject = hit.transform.gameObject;
                else targetObject = null;
            }
        }
        // This runs on every frame, whether or not a click happened.
        WaitActionCheck();
        
    }
    
    public virtual void SetTargetCamera()
    {
        if(targetObject != null) {
            // foreach gives no index, so j counts positions by hand. The break means that when
            // several items share a name, only the first one triggers.
            var j = 0;
            foreach(var i in interactionItems) {
                if(targetObject.name == i.name) {
                    actionItem_FindInteractionItems[j].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                    break;
                }
                j++;
            }
            
            j = 0;
            foreach(var i in gimmickInteractionItems) {
                if(targetObject.name == i.name) {
                    actionItem_GimmickInteractionItems[j].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                    break;
                }
                j++;
            }
            
            // Each answer raises findCount only the first time it is found.
            foreach(var i in answerItems) if(targetObject.name == i.name) {
                if(foundAnswers.Add(i)) findCount++;
                break;
            }
            
            // If answerItems is empty, 0 equals 0, so the ending starts on the first call that has
            // a non-null target.
            if(!bItemEnd && findCount == answerItems.Length) {
                bItemEnd = true;
                actionItem_Ending.SetActive(true);
                actionItem_Ending.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
        
    }
    
    public virtual void WaitActionCheck()
    {
        // Example: with checkTime at 10 and waitDelayTime at 5, the wait action fires on the first
        // frame where Time.time is at least 15. Then checkTime resets to that moment.
        if(checkTime + waitDelayTime <= Time.time && isTouchEnable) {
            SetCheckTimeNow();
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }
    
    public virtual void SetIsTouchEnable()
    {
        // Once every answer has been found, enabling is refused, so input stays off after the
        // ending.
        if(findCount != answerItems.Length) {
            SetCheckTimeNow();
            isTouchEnable = true;
            // This is Unity's implicit bool test on the object, so a missing or destroyed
            // character is skipped.
            if(moveCharacter) moveCharacter.SendMessage("SetIsTouchEnable", SendMessageOptions.DontRequireReceiver);
        }
    }
    
    public virtual void SetIsTouchDisable()
    {
        isTouchEnable = false;
        if(moveCharacter) moveCharacter.SendMessage("SetIsTouchDisable", SendMessageOptions.DontRequireReceiver);
    }
    
    public virtual void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }
    
    public virtual void SetTouchInduceEffEnable()
    {
        // Random.Range with integer bounds returns 1 to 4, since the upper bound is exclusive.
        // "D2" pads the number to two digits, so the lookup targets treasure_key01OriginPos
        // through treasure_key04OriginPos.
        touchInduceEff.transform.position = GameObject.Find("treasure_key" + UnityEngine.Random.Range(1, 5).ToString("D2") + "OriginPos").transform.position;
        Vector3 position = touchInduceEff.transform.position;
        // This lowers the effect by the vertical gap between itemBackUpPos and itemBackDownPos;
        // for example, with up at 2 and down at 0.5, y drops by 1.5. The next step then shifts it
        // 0.3 to the right.
        position.y = touchInduceEff.transform.position.y - (GameObject.Find("itemBackUpPos").transform.position.y - GameObject.Find("itemBackDownPos").transform.position.y);
        touchInduceEff.transform.position = position;
        position = touchInduceEff.transform.position;
        position.x = touchInduceEff.transform.position.x + 0.3f;
        touchInduceEff.transform.position = position;
        touchInduceEff.SetActive(true);
    }
    
    public virtual void SetTouchInduceEffDisable()
    {
        touchInduceEff.SetActive(false);
    }
}
