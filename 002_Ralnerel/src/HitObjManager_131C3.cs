/*
 * Moves a UFO object toward objPos with iTween and lets the player tap to hide a UFO and play a
 * short effect where it was. Start records the base rotations and schedules MoveObject after
 * startDelayTime. MoveObject sets bTime, so from then on FixedUpdate counts limitTime down, and in
 * clone mode a fresh copy is spawned and sent every delayTime seconds. Each iTween move ends by
 * calling DeactiveObj on this manager with the moved object as its parameter. Update raycasts
 * touches only while bStart is true, which ClickEnable and ClickDisable toggle.
 */
using UnityEngine;

public class HitObjManager_131C3 : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    float limitTime;
    bool bStart = true;
    bool bTime;
    /// <summary>
    /// Extra Euler offset applied on top of the recorded rotation; left at zero, clones keep the
    /// template's local rotation.
    /// </summary>
    Vector3 rotObj = Vector3.zero;
    GameObject cloneObj;
    GameObject cloneEff;
    GameObject hitObj;
    Vector3 rotEff = Vector3.zero;
    //回転用
    Quaternion rotObjq;
    Quaternion rotEffq;

	public Camera cam;
    public GameObject obj_haveCol_tUFO;
    public GameObject objPos;
    public GameObject parentObj;
    public GameObject eff;
    public bool bClone = true;
    public float startDelayTime;
    public float delayTime = 5f;
    public float effDestroyTime = 0.3f;
    public float moveSpeed = 3f;
    public iTween.EaseType easeType = iTween.EaseType.linear;

	void Start ()
    {
        // Captured once, so every clone gets rotObjq * Euler(rotObj) even if the template rotates
        // later.
        rotObjq = obj_haveCol_tUFO.transform.localRotation;
        rotEffq = eff.transform.localRotation;
        limitTime = delayTime;

        // Invoke looks the method up by its string name, so MoveObject must keep that name.
        Invoke("MoveObject", startDelayTime);
	}

    void FixedUpdate()
    {
        // bTime stays false until the first MoveObject, so no countdown runs during the start
        // delay.
        if(bTime)
        {
            TimeCheck();
        }
    }
	
    // Update 
    void Update()
    {
        if (bStart)
        {
            if(SHGameBase.GetTouch(cam, out ray))
            {
                if (Physics.Raycast(ray, out hit, 100))
                {
                    // In clone mode any object tagged "UFO" can be hit; in single mode only the
                    // template object itself counts.
                    if (hit.transform.gameObject.tag == "UFO" && bClone)
                    {
                        hitObj = hit.transform.gameObject;

                        // The hit object is deactivated, not destroyed, so hit clones stay in the
                        // scene inactive.
                        hitObj.SetActive(false);

                        //エフェクト生成
                        cloneEff = Instantiate(eff, hitObj.transform.position, rotEffq * Quaternion.Euler(rotEff)) as GameObject;
                        if (cloneEff != null) { cloneEff.SetActive(true); }
                        // The effect copy is removed after effDestroyTime seconds, 0.3 by default.
                        Destroy(cloneEff, effDestroyTime);
                    }
                    else if (hit.transform.gameObject == obj_haveCol_tUFO && !bClone)
                    {
                        hitObj = hit.transform.gameObject;

                        hitObj.SetActive(false);

                        //エフェクト生成
                        cloneEff = Instantiate(eff, hitObj.transform.position, rotEffq * Quaternion.Euler(rotEff)) as GameObject;
                        if (cloneEff != null) { cloneEff.SetActive(true); }
                        Destroy(cloneEff, effDestroyTime);
                    }
                }
            }
        }
    }

    //時間制限探査
    void TimeCheck()
    {
        // Called from FixedUpdate, so Time.deltaTime here is the fixed step; with delayTime 5 and
        // a 0.02 step, about 250 steps pass before a new clone is sent.
        limitTime -= Time.deltaTime;
        if (bTime && limitTime < 0)
        {
            limitTime = delayTime;
            // In single mode the timer keeps resetting but nothing moves again, so the template
            // travels only once.
            if (bClone)
            {
                MoveObject();
            }
        }
    }

    void MoveObject()
    {
        if(bClone)
        {
            // Each clone starts at the template's current position, not at its starting one.
            cloneObj = Instantiate(obj_haveCol_tUFO, obj_haveCol_tUFO.transform.position, rotObjq * Quaternion.Euler(rotObj)) as GameObject;
            if (cloneObj != null)
            {
                if (parentObj != null) { cloneObj.transform.parent = parentObj.transform; }
                cloneObj.SetActive(true);
                // "speed" sets units per second, so travel time depends on the distance to objPos;
                // oncompletetarget routes DeactiveObj to this manager with the clone as its
                // argument.
                iTween.MoveTo(cloneObj, iTween.Hash("position", objPos.transform.position, "speed", moveSpeed, "easeType", easeType,
                    "oncomplete", "DeactiveObj", "oncompletetarget", gameObject, "oncompleteparams", cloneObj));
            }
        }
        else
        {
            iTween.MoveTo(obj_haveCol_tUFO, iTween.Hash("position", objPos.transform.position, "speed", moveSpeed, "easeType", easeType,
                    "oncomplete", "DeactiveObj", "oncompletetarget", gameObject, "oncompleteparams", obj_haveCol_tUFO));
        }
        // Arms the countdown in FixedUpdate; later calls set it again with no effect.
        bTime = true;
    }

    void DeactiveObj(GameObject obj)
    {
        obj.SetActive(false);
    }

    /// <summary>
    /// Reopens tap handling in Update; the spawn timer is not affected by this or ClickDisable.
    /// </summary>
    void ClickEnable()
    {
        bStart = true;
    }

    void ClickDisable()
    {
        bStart = false;
    }

}
