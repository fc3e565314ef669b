/*
 * Runs a drag-and-drop matching game. A press on a drag item picks it up, holding the button makes
 * it follow the pointer, and a release over a destination counts as a correct answer and snaps the
 * item there. Any other release sends the item back to where it was picked up. The held item and
 * its position in dragItems stay in fields from the press until the release, and the offsets
 * measured in Start are used both while dragging and when snapping. When the number of correct
 * drops equals the item count, the end action runs and the idle prompt stops.
 */
using UnityEngine;
using System.Collections;

// Draggable 과 Drop 의 충돌 판단에 collider.Bound Center 이 사용되므로, 현재 Collider bound 를 구해서 넣어준다.
public class DragGameCon_S106_C3 : MonoBehaviour
{
	// 출력된 Object 들
	public GameObject[] dragItems;
    /// <summary>
    /// On each correct drop this object receives SetIndex with the dropped item's position in
    /// dragItems, then ActionStart.
    /// </summary>
    public GameObject successReactionItem;

	// Drop Object
	public GameObject[] destinations;

	// 종료 Action
	public GameObject endActionItem;

    public GameObject startActionItem;
    public GameObject waitActionItem;
    /// <summary>
    /// Seconds without a pick-up before waitActionItem is told to start again; 0 turns the prompt
    /// off, and it becomes float.MaxValue once the game is finished.
    /// </summary>
    public float waitActionWaitTime;
    public GameObject dragInduceEff;
    public GameObject dragEff;
	public GameObject successEff;

	// Sounds
	public AudioSource dragBeginSound, dragSound, dragEndSound ;
	public AudioSource correctSound, incorrectSound ;

	// Camera
	public Camera cam;
	
	// 정답횟수 체크
	private int correctCnt = 0;
	private Vector3 hitObjOriginPos;
	private float distanceZ;
    private float checkTime;
    /// <summary>
    /// Starts false, so presses are ignored until SetTouchEnable runs; it is cleared while an item
    /// is held, so a second press cannot pick up another item.
    /// </summary>
    private bool isTouchEnable;

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
    /// <summary>
    /// Shared loop counter: after TouchCheck breaks on a match it keeps the held item's position in
    /// dragItems, which the drag coroutine and CheckAnswer read, so no other loop may reuse it
    /// between press and release.
    /// </summary>
    private int index;
    private Vector3[] moveOffSets;
    private object[] parameters = new object[2];

	void Start ()
	{
        Input.multiTouchEnabled = false;
        SetCheckTimeNow();
        moveOffSets = new Vector3[dragItems.Length];
        for (index = 0; index < moveOffSets.Length; index++)
        {
            // Offset from the collider's bounds center to the pivot; adding it to a target point
            // puts the collider center on that point. Example: pivot (2,1,0) with center (2,1.5,0)
            // gives (0,-0.5,0), so a drop on a destination at (5,3,0) puts the pivot at (5,2.5,0).
            moveOffSets[index] = dragItems[index].transform.position - dragItems[index].collider.bounds.center;
        }

        if (startActionItem)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }

	void Update ()
	{
        // 마우스 드래그 체크
		if (Input.GetMouseButtonDown(0) && isTouchEnable)
		{
            TouchCheck();
		}
        else if (Input.GetMouseButton(0))
		{
            // Runs on every held frame, and also on the press frame when touch is disabled,
            // because the first branch fails then.
            DragCheck();
		}
        else if (Input.GetMouseButtonUp(0))
        {
            CheckAnswer();
        }

        CheckWaitTime();
    }

    private void TouchCheck()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100f))
        {
            if (Time.timeScale == 0) return;

            for (index = 0; index < dragItems.Length; index++)
            {
                if (hit.transform.gameObject == dragItems[index])
                {
                    // 제스처 오브젝트가 사라짐
                    if (dragInduceEff.activeSelf) dragInduceEff.SetActive(false);

                    hitObj = hit.transform.gameObject;
                    if (hitObj.transform.FindChild("dragEff"))
                        hitObj.transform.FindChild("dragEff").gameObject.SetActive(true);
                    
                    iTween.Stop(hitObj);
                    SetCheckTimeNow();
                    SetTouchDisable();

                    dragBeginSound.Play();
                    // 드래그 대상 오브젝트의 z위치
                    distanceZ = hitObj.transform.position.z - cam.transform.position.z;

                    // 드래그 대상을 움직일 위치를 셋팅.. 일단은 같은 자리로..
                    hitObjOriginPos = new Vector3(hitObj.transform.position.x, hitObj.transform.position.y, hitObj.transform.position.z);

                    break;
                }
            }
            // The loop ran to the end without a match, so the press hit something that is not a
            // drag item and nothing is held.
            if (index == dragItems.Length)
            {
                hitObj = null;
            }
        }
    }

    private void DragCheck()
    {
        if (hitObj)
        {
            parameters[0] = hitObj;
            parameters[1] = .1f;
            // A new coroutine starts on every held frame; each one captures the pointer position
            // now and moves the item there 0.1 s later, so the item trails the pointer by that
            // delay.
            StartCoroutine("MoveHitObjWithDelay", parameters);

            if (!dragBeginSound.isPlaying && !dragSound.isPlaying)
            {
                dragSound.Play();
            }
        }
    }

    private void CheckAnswer()
    {
        if (hitObj)
        {
            dragBeginSound.Stop();
            dragSound.Stop();
            dragEndSound.Play();

            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                if (Time.timeScale == 0) return;

                for (int i = 0; i < destinations.Length; i++)
                {
                    if (hit.transform.gameObject == destinations[i] && hitObj)
                    {
                        correctSound.Play();
                        // Both colliders are switched off, so the placed item cannot be picked up
                        // again and later rays pass through this destination.
                        hitObj.collider.enabled = false;
                        hit.transform.gameObject.collider.enabled = false;
                        GameObject successEffClone = Instantiate(successEff, hit.point, successEff.transform.rotation) as GameObject;
                        successEffClone.SetActive(true);

                        successReactionItem.SendMessage("SetIndex", index, SendMessageOptions.DontRequireReceiver);
                        successReactionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                        correctCnt++;
                        // 정답을 맞춘 경우, 정해진 자리로 이동하고,
                        iTween.MoveTo(hitObj, iTween.Hash(
                        "position", hit.transform.gameObject.transform.position + moveOffSets[index]));
                        break;
                    }

                    // Reached only on the last destination when none matched; with an empty
                    // destinations array neither branch runs, and the item stays where it was
                    // dragged.
                    if (hit.transform.gameObject != destinations[i] && hitObj && i == destinations.Length - 1)
                    {
						incorrectSound.Play();
						StopCoroutine("MoveHitObjWithDelay");
                        // 정답을 틀린 경우, 원래 위치로 이동
                        iTween.MoveTo(hitObj, iTween.Hash(
                        "position", hitObjOriginPos, "speed", 0.3f));
                        break;
                    }
                }
                // 정답자리에 제대로 존재하면
                if (correctCnt == dragItems.Length)
                {
                    if (endActionItem)
                    {
                        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                    }
                    // float.MaxValue makes the sum in CheckWaitTime unreachable, so the idle
                    // prompt never fires again.
                    waitActionWaitTime = float.MaxValue;
                }
            }
            else
            {
				incorrectSound.Play();
				StopCoroutine("MoveHitObjWithDelay");
                iTween.MoveTo(hitObj, iTween.Hash(
                    "position", hitObjOriginPos, "speed", 0.3f));
            }
            if(hitObj && hitObj.transform.FindChild("dragEff"))
                hitObj.transform.FindChild("dragEff").gameObject.SetActive(false);
            
            hitObj = null;
            SetTouchEnable();
        }
        else if (hitObj == null)
        {
            return;
        }
    }

    private void SetTouchEnable() { isTouchEnable = true; }
    private void SetTouchDisable() { isTouchEnable = false; }
    private void SetCheckTimeNow() { checkTime = Time.time; }

    private void CheckWaitTime()
    {
        // Example: with 5 and the last reset at 10, it fires at 15, then resets and fires again at
        // 20; a pick-up restarts the count.
        if (waitActionWaitTime != 0 && waitActionWaitTime + checkTime <= Time.time)
        {
            SetCheckTimeNow();
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }

    IEnumerator MoveHitObjWithDelay(object[] parameters)
    {
        // 마우스의 드래그 위치를 3차원으로 바꿔서 드래그 대상의 목표 위치로 삼는다.
        Vector3 dragPos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, distanceZ));

        GameObject tempHitObj = parameters[0] as GameObject;

        dragEff.transform.position = dragPos;
        // The offset puts the collider center under the pointer, not the pivot.
        Vector3 hitObjPos = dragPos + moveOffSets[index];

		yield return new WaitForSeconds((float)parameters[1]);

        // 드래그 대상이 마우스 쫒아 따라다님.
        tempHitObj.transform.position = hitObjPos;
	}
}
