/*
 * Slides, pulses and hides UI buttons. UIObjs, BasePoints and HidePoints are parallel arrays
 * matched by index, so they must have at least as many points as buttons.
 */
using UnityEngine;

public class EP233_C3_UIManager : MonoBehaviour {

    //use for bubble ,potato ,fish ,carrot , bbang
    //so ui objs check ex) UI_Bubble UI_Potato ...
    

    public GameObject[] UIObjs;
    public GameObject[] BasePoints;
    public GameObject[] HidePoints;
    public float MoveTime = 0.5f;
    public string MoveEaseType = "easeInQuad";
    public GameObject Eff_Hide;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowObj()
    {
        for(int i=0; i<UIObjs.Length; i++)
        {
            if (!UIObjs[i].activeSelf)
            {
                // Only hidden buttons are reshown. Each starts at its hide point and slides to its
                // base point over MoveTime.
                UIObjs[i].transform.position = HidePoints[i].transform.position;
                UIObjs[i].SetActive(true);
                iTween.MoveTo(UIObjs[i], iTween.Hash("position", BasePoints[i].transform.position,
                    "time", MoveTime, "easetype", MoveEaseType));
            }
        }


    }

    public void ScaleObj()
    {
        for (int i = 0; i < UIObjs.Length; i++)
        {
            if (UIObjs[i].activeSelf)
            {
                UIObjs[i].SendMessage("StartScale", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void StopScale()
    {
        for (int i = 0; i < UIObjs.Length; i++)
        {
            if (UIObjs[i].activeSelf)
            {
                UIObjs[i].SendMessage("StopScale", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void HideObj(GameObject obj)
    {
        for (int i = 0; i < UIObjs.Length; i++)
        {
            // The first active button whose name contains the given object's name is hidden, so
            // this relies on distinct button names.
            if (UIObjs[i].name.Contains(obj.name) && UIObjs[i].activeSelf)
            {
                UIObjs[i].SendMessage("StopScale", SendMessageOptions.DontRequireReceiver);
                UIObjs[i].SetActive(false);
                // The hide effect is placed at the button's base point, not at its current
                // position.
                GameObject Obj = Instantiate(Eff_Hide) as GameObject;
                Obj.transform.position = BasePoints[i].transform.position;
                Obj.SetActive(true);
                break;
            }
        }
    }

}
