/*
 * Moves a counted object from where it sits in the main camera view to the same screen spot in the
 * UI camera's space, then grows it while flying to CenterPosition. After ShowWaitTime it shrinks
 * it into HidePosition and destroys it. ShowObject starts this chain, and the iTween callbacks
 * CenterObject and HideObject continue it with the same object.
 */
using UnityEngine;

public class EP233_C1_CountObject : MonoBehaviour
{
    public GameObject		HidePosition;
    public GameObject		CenterPosition;
    public GameObject		MainCamera;
    public GameObject		UICamera;
    public GameObject		Eff_Select;

    public GameObject       SE_Select;

    public float			ShowMoveTime = 0.5f;
    public float			ShowWaitTime = 1f;
    public string			ShowEaseType = "easeOutQuad";
    public string			HideEaseType = "easeInQuad";

    public float			MinScaleRate;
    public float			MaxScaleRate = 1.2f;

    public GameObject[] MoveObjs;
    
    void Start()
    {	
    }

    public void ShowObject(GameObject obj)
    {
        for (int i = 0; i < MoveObjs.Length; i++)
        {
            // Takes the first MoveObjs entry whose name appears in the object's name; with no
            // match, scale and position stay unchanged but the animation still runs.
            if (obj.name.Contains(MoveObjs[i].name))
            {
                obj.transform.localScale = MoveObjs[i].transform.localScale;

                // Projects to screen through the main camera, then back to world at the matched
                // slot's UI-camera depth, so the object keeps its on-screen spot.
                Vector3 WorldPosition = MainCamera.camera.WorldToScreenPoint(obj.transform.position);
                Vector3 ScreenPosition = UICamera.camera.WorldToScreenPoint(MoveObjs[i].transform.position);
                Vector3 WorldPosition2 = UICamera.camera.ScreenToWorldPoint(new Vector3(WorldPosition.x, WorldPosition.y, ScreenPosition.z));

                obj.transform.position = WorldPosition2;
                Debug.Log("set ShowObject");
                break;
            }
        }

        if (Eff_Select != null)
        {
            GameObject EffLightPrefab = Instantiate(Eff_Select, obj.transform.position, obj.transform.rotation) as GameObject;
            EffLightPrefab.transform.parent = obj.transform;
            EffLightPrefab.SetActive(true);
        }

        obj.SetActive(true);

        if (obj.collider != null)
        {
            // The collider is disabled so the flying copy cannot be picked again.
            obj.collider.enabled = false;
        }
        
        obj.SendMessage("ShowObjMove", SendMessageOptions.DontRequireReceiver);
        iTween.ScaleTo(obj, iTween.Hash("scale", (obj.transform.localScale * MaxScaleRate), "time", ShowMoveTime, "easetype", ShowEaseType));
        iTween.MoveTo(obj, iTween.Hash("position", CenterPosition.transform, "time", ShowMoveTime, "easetype", ShowEaseType, "oncomplete", "CenterObject", "oncompletetarget", gameObject, "oncompleteparams", obj));
    }

    void CenterObject(GameObject obj)
    {
        if (SE_Select != null)
        {
            SE_Select.SetActive(true);
        }

        // The rate applies to the scale the grow tween reached; starting at 1 with MaxScaleRate
        // 1.2 and MinScaleRate 0.5, it ends at 0.6.
        iTween.ScaleTo(obj, iTween.Hash("scale", (obj.transform.localScale * MinScaleRate), "time", ShowMoveTime, "delay", ShowWaitTime, "easetype", HideEaseType));
        // onstart sends HideObjMove to the object itself once the delayed move begins.
        iTween.MoveTo(obj, iTween.Hash("position", HidePosition.transform, "time", ShowMoveTime, "delay", ShowWaitTime, "easetype", HideEaseType, "oncomplete", "HideObject", "oncompletetarget", gameObject, "oncompleteparams", obj, "onstart", "HideObjMove", "onstarttarget", obj));
    }

    void HideObject(GameObject obj)
    {
        obj.SetActive(false);
        Destroy(obj);
    }
}
