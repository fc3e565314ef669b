/*
 * Runs the treat-catching round. GameStart plays a sound, turns on input and screen effects, and
 * starts releasing treats. While releasing, every fCookieRegenTime seconds one random unreleased
 * treat gets StartMove, and BasketObj slides along x toward the nearest qualifying treat. Each
 * finished treat calls MovedCookieComplete, and after fCallBackDelayTime the count rises. Once the
 * count reaches CookieObjects.Length, input stops and the clear cue plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP004_C3_GameManager : MonoBehaviour {

    public GameObject SEManager;

    public GameObject[] CookieObjects;

    public GameObject BasketObj;

    public GameObject ScreenTouchEffObj;

    public int nCookieCount = 0;
    public int nSelectCookie = 0;

    /// <summary>
    /// The pool of treats not yet released; Start fills it from CookieObjects, and each release
    /// removes one.
    /// </summary>
    public List<GameObject> Cookies_List = new List<GameObject>();

    public float fSpeed = 1.0f;
    public float fCheckDistance = 0.1f;

    /// <summary>
    /// Counts up to fCookieRegenTime between releases.
    /// </summary>
    float fCheckCookieRegenTime = 0;    
    public float fCookieRegenTime = 3;

    bool isCookieMove = false;

    public float fCallBackDelayTime = 1;

    public GameObject SE_Touch;
    public GameObject SE_Success;

    public string o___________o1 = "------------------------";
    public float fHintWaitTime = 5;

    float fWait_Time = 0.1f;

    public Camera TouchCamera;
    GameObject HitObj = null;

    bool isTouchEnable = false;

	// Use this for initialization
	void Start () {
        Cookies_List.AddRange(CookieObjects);
	}

    public void GameStart()
    {
        SE_Touch.audio.Play();
        isTouchEnable = true;
		ScreenTouchEffObj.SendMessage("StartEff");
        StartMoveCookie();
    }
	
	// Update is called once per frame
	void Update () {
        if (isTouchEnable)
        {
            if (0 < Input.touchCount)
            {
                // Only the newest touch is read, and only on the frame it begins.
                Touch t = Input.touches[Input.touchCount - 1];
                if (t.phase.Equals(TouchPhase.Began))
                    TouchCheck(t.position);
            }

            if (Application.isEditor && Input.GetMouseButtonDown(0))
                TouchCheck(Input.mousePosition);

            // With fHintWaitTime 5, the timer restarts at 0.1 after a hint, so the next hint comes
            // about 4.9 s later unless a hit resets it.
            if (fWait_Time >= fHintWaitTime)
            {
                fWait_Time = 0.1f;
                SEManager.SendMessage("Play_CS_Hint");
            }

            fWait_Time += Time.deltaTime;
        }

        if (isCookieMove)
        {
            fCheckCookieRegenTime += Time.deltaTime;

            if (fCheckCookieRegenTime >= fCookieRegenTime)
            {
                fCheckCookieRegenTime = 0;

                // Once the pool is empty, the next tick stops releasing. The basket movement below
                // sits in the same block, so it stops too.
                if (Cookies_List.Count > 0)
                {
                    int idx = Random.Range(0, Cookies_List.Count);
                    Cookies_List[idx].SendMessage("StartMove");
                    Cookies_List.RemoveAt(idx);
                }
                else
                {
                    Debug.Log("All Moved Cookies");
                    StopMoveCookie();
                }
            }

            float tmpDistance = 0;
            GameObject tmpTarget = null;

            // A tmpDistance of 0 means no candidate yet. The treat nearest the basket wins if it
            // is active or its collider is still on.
            foreach (GameObject cookie in CookieObjects)
            {
                if (cookie.activeSelf || cookie.collider.enabled)
                {
                    if (tmpDistance > Vector3.Distance(cookie.transform.position, BasketObj.transform.position) || tmpDistance == 0)
                    {
                        tmpDistance = Vector3.Distance(cookie.transform.position, BasketObj.transform.position);
                        tmpTarget = cookie;
                    }
                }
            }

            // Within ±fCheckDistance on x the basket holds still, which stops jitter. For example,
            // basket x 2, target x 1 and fCheckDistance 0.1 moves the basket toward smaller x by
            // deltaTime * fSpeed each frame.
            if (tmpTarget != null && tmpTarget.activeSelf)
            {
                // 방향을 판단해서 이동거리를 계산
                if ((BasketObj.transform.position.x - tmpTarget.transform.position.x) > fCheckDistance)
                {
                    // Right
                    BasketObj.transform.position -= new Vector3(Time.deltaTime * fSpeed, 0, 0);
                }
                else if ((BasketObj.transform.position.x - tmpTarget.transform.position.x) < -fCheckDistance)
                {
                    // Left
                    BasketObj.transform.position += new Vector3(Time.deltaTime * fSpeed, 0, 0);
                }
            }
        }



	}



    void TouchCheck(Vector3 touchPos)
    {
        Debug.Log("TouchCheck");
        Ray ray = TouchCamera.ScreenPointToRay(touchPos);

        HitObj = null;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            // Any hit restarts the hint timer, even one on a non-treat object.
            fWait_Time = 0;

            for( int i=0; i<CookieObjects.Length; i++ )
            {
                // Treats are matched by name, so any hit object sharing a treat's name gets
                // SelectCookie.
                if (hit.collider.gameObject.name == CookieObjects[i].name)
                {
                    Debug.Log("Select Cookie : " + hit.collider.gameObject.name);
                    hit.collider.gameObject.SendMessage("SelectCookie");
                    SE_Success.audio.Play();
                }
            }
        }
    }

    public void StartMoveCookie()
    {
        // Starting the timer at the threshold makes the first treat release on the next frame.
        fCheckCookieRegenTime = fCookieRegenTime;
        isCookieMove = true;
    }

    public void StopMoveCookie()
    {
        isCookieMove = false;
    }

    public void MovedCookieComplete()
    {
        StartCoroutine("MoveCompleteCoroutine");
    }

    IEnumerator MoveCompleteCoroutine()
    {
        yield return new WaitForSeconds(fCallBackDelayTime);

        nCookieCount++;

        // Every finished treat counts, whether caught or landed; with 5 treats the fifth
        // completion clears the round.
        if (nCookieCount >= CookieObjects.Length)
        {
            Debug.Log("Clear");

            isTouchEnable = false;
            ScreenTouchEffObj.SendMessage("StopEff");

            SEManager.SendMessage("Play_CS_GameClear");
        }
    }
}
