/*
 * Moves this object to the origin at start while its children named "0" up to one below the child
 * count keep their world positions, because each is first shifted by the parent's old position.
 */
using UnityEngine;

public class TransformSetting_128_c1 : MonoBehaviour {
    Transform[] pathArray;
    Vector3 objPos;

    void Start () {
        Init();
    }

    void Update () {

    }
    

    void Init () {
        objPos = gameObject.transform.position;
        pathArray = new Transform[gameObject.transform.childCount];
        for (int i = 0; i < pathArray.Length; i++) {
            pathArray[i] = gameObject.transform.FindChild(i.ToString());
            pathArray[i].transform.position += objPos;
        }
        gameObject.transform.position = Vector3.zero;
    }

}
