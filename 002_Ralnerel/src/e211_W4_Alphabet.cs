/*
 * Drives one collectible letter through waiting, jumping and resetting. WaitTouch starts an
 * endless pulse on ChildObj in which ScaleUp and ScaleDown call each other through iTween
 * callbacks until isWaitTouch is cleared. SelectAction stops the pulse and starts the jump. JumpUp
 * moves Alphaobj to TargetPoint while shrinking and lifting ChildObj, JumpDown drops it, and
 * Loaded spawns Eff_Loaded, resets positions and scales, then hides Alphaobj. Start must run
 * first, because the resets rely on BaseScale and ChildScale captured there.
 */
using UnityEngine;

public class e211_W4_Alphabet : MonoBehaviour {

    public GameObject Alphaobj;
    //이동의 기준점이 되는 오브젝트
    public GameObject BasePoint;

    //이동할 목표 오브젝트
    public GameObject TargetPoint;

    //터치를 기다리는지 체크
    bool isWaitTouch = false;

    public GameObject ChildObj; //Effect까지 포함된 오브젝트

    //이펙트 실행시 크기 조정
    public float ScaleDownRate; //점프할 때 작아졌을 때 크기

    //획득완료 이펙트
    public GameObject Eff_Loaded;

    //선택시 연출 딜레이 시간
    public GameObject CS_Select;

    //터치시 연출의 재생 시간
    public float TouchActionTime = 0.3f;

    //터치시 연출의 이지 타입
    public string TouchActionEaseType = "linear";


    private Vector3 BaseScale = Vector3.one;

    //최소 크기
    public float MinScaleRate = 0.8f;

    //최대 크기
    public float MaxScaleRate = 1.1f;

    /// <summary>
    /// ChildObj's rest scale, captured in Start; it stays Vector3.one when ChildObj is unset.
    /// </summary>
    private Vector3 ChildScale = Vector3.one;





    public float MoveTime = 0.7f;
    public float ScaleDownTime = 0.2f;
    public float JumpUpTime = 0.4f;
    public float JumpDownTime = 0.3f;

    public string MoveEaseType = "linear";
    public string ScaleDownEaseType = "linear";
    public string JumpUpEaseType = "linear";
    public string JumpDownEaseType = "linear";

    //점프할 높이
    public float JumpDistance = 2f;

    //이동하는 오브젝트 기준점으로 설정
    void Start()
    {
        if (Alphaobj == null)
        {
            Alphaobj = this.gameObject;
        }

        if (BasePoint == null)
        {
            // With no BasePoint set, ResetAlphabet returns the letter to this object's own
            // position.
            BasePoint = this.gameObject;
        }

        BaseScale = Alphaobj.transform.localScale;

        if (ChildObj != null)
        {
            ChildScale = ChildObj.transform.localScale; 
        }
    }

    //터치 가능한 상태
    public void WaitTouch()
    {
        // Stopping first means a repeated call does not leave an earlier pulse tween running
        // alongside the new one.
        iTween.Stop(ChildObj);
        isWaitTouch = true;
        ScaleUp();
    }

    void ScaleUp()
    {
        // This flag check ends the loop: once StopTouch or SelectAction clears it, the next
        // callback starts no further tween.
        if (isWaitTouch)
        {
            iTween.ScaleTo(ChildObj, iTween.Hash("scale", ChildScale * MaxScaleRate, "time", TouchActionTime, "easetype", TouchActionEaseType, "oncomplete", "ScaleDown", "oncompletetarget", this.gameObject));
        }
    }

    void ScaleDown()
    {
        if (isWaitTouch)
        {
            iTween.ScaleTo(ChildObj, iTween.Hash("scale", ChildScale * MinScaleRate, "time", TouchActionTime, "easetype", TouchActionEaseType, "oncomplete", "ScaleUp", "oncompletetarget", this.gameObject));
        }
    }

    //터치 정지
    public void StopTouch()
    {
        isWaitTouch = false;
        iTween.Stop(ChildObj);

        // iTween.Stop leaves ChildObj at whatever mid-pulse scale it had, so the rest scale is set
        // back explicitly.
        ChildObj.transform.localScale = ChildScale;
    }

    //점프준비(딜레이 시간 연출)
    public void SelectObj()
    {
        if (CS_Select != null)
        {
            // Only activates CS_Select; the jump itself starts in SelectAction.
            CS_Select.SetActive(true);
        }
    }

    //선택시 실행될 내용 - 실제 점프 
    public void SelectAction()
    {
        // Without ChildObj the call does nothing, since the shrink and lift tweens target it.
        if (ChildObj != null)
        {
            isWaitTouch = false;
            iTween.Stop(ChildObj);

            ChildObj.transform.localScale = ChildScale;

            JumpUp(); 
        }
    }




    //1. 크기 줄이면서 점프
    void JumpUp()
    {
        //이동
        iTween.MoveTo(Alphaobj, iTween.Hash("position", TargetPoint.transform, "time" , MoveTime , "easetype" , MoveEaseType));

        //작아지기
        iTween.ScaleTo(ChildObj, iTween.Hash("scale", ChildObj.transform.localScale * ScaleDownRate, "time", ScaleDownTime, "easetype", ScaleDownEaseType));

        //점프
        iTween.MoveAdd(ChildObj, iTween.Hash("y", JumpDistance, "time", JumpUpTime, "easetype", JumpUpEaseType, "oncomplete", "JumpDown", "oncompletetarget", this.gameObject));
    }

    void JumpDown()
    {
        // The drop matches the rise from JumpUp, and its completion calls Loaded.
        iTween.MoveAdd(ChildObj, iTween.Hash("y", -JumpDistance, "time", JumpDownTime, "easetype", JumpDownEaseType , "oncomplete" , "Loaded" , "oncompletetarget" , this.gameObject));
    }

    //획득완료
    void Loaded()
    {
         if (Eff_Loaded != null)
         {
             // The effect is placed at ChildObj before ResetAlphabet moves ChildObj back to
             // BasePoint.
             GameObject EffEffect = (GameObject)Instantiate(Eff_Loaded, ChildObj.transform.position, Eff_Loaded.transform.rotation);
             EffEffect.SetActive(true); 
         }
         

         ResetAlphabet(); 

         // ResetAlphabet reactivates ChildObj, but Alphaobj stays hidden until it is enabled
         // again.
         Alphaobj.SetActive(false);
    }

    //획득하려고 준비  한 상태로 리셋
    public void ResetAlphabet()
    {
        //크기 재설정
        Alphaobj.transform.position = BasePoint.transform.position;
        Alphaobj.transform.localScale = BaseScale;

        ChildObj.transform.localScale = ChildScale;
        // ChildObj is also put at BasePoint, which undoes the lift and any offset left by the
        // jump.
        ChildObj.transform.position = BasePoint.transform.position;

        ChildObj.SetActive(true);
    }
    
    //가이드 모션 실행용
    public void ShowGuide()
    {
        // Unlike WaitTouch, this grows ChildObj once and holds that size until HideGuide scales it
        // back to ChildScale.
        iTween.ScaleTo(ChildObj, iTween.Hash("scale", ChildScale * MaxScaleRate, "time", TouchActionTime, "easetype", TouchActionEaseType));
    }

    //가이드 모션 취소 실행용
    public void HideGuide()
    {
        iTween.ScaleTo(ChildObj, iTween.Hash("scale", ChildScale, "time", TouchActionTime, "easetype", TouchActionEaseType));
    }
}
