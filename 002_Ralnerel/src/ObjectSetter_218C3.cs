/*
 * Object_Out slides every object in obj_Group along z to Pos_objOut's z over one second at linear
 * speed, leaving x and y unchanged; Start and Update are empty.
 */
using UnityEngine;

public class ObjectSetter_218C3 : MonoBehaviour
{
    public GameObject[] obj_Group;

    public Transform Pos_objOut;

    void Start()
    {

    }

    void Object_Out()
    {
        foreach(GameObject move in obj_Group)
        {
            iTween.MoveTo(move, iTween.Hash("z", Pos_objOut.transform.position.z
                                             , "time", 1.0f
                                             , "delay", 0f
                                             , "looptype", iTween.LoopType.none
                                             , "easeType", iTween.EaseType.linear));
        }
    }

    void Update()
    {

    }
}
