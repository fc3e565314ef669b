/*
 * Spawns copies of an effect object at world points cast from screen positions, either at
 * left-button clicks or, when autoPlay is set, at random screen points on a repeating timer.
 */
using System;
using UnityEngine;

[Serializable]
public class Bubble_Gimick : MonoBehaviour
{
    public GameObject fxObj;
    public Camera musicEffect2DCamera;

   
    public bool autoPlay;

    
    public virtual void Start()
    {
        if (autoPlay)
            InvokeRepeating("randomPlay", 0.5f, 0.9f);
    }

    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0) && !autoPlay)
            PlayEffect(Input.mousePosition);
    }


    public virtual void PlayEffect(Vector3 v)
    {
        Ray ray;
        GameObject effect;
        // The spawn point is the ray's origin, which is the screen point projected onto the
        // camera's near plane.
        ray = musicEffect2DCamera.ScreenPointToRay(v);
        effect = (GameObject) Instantiate(fxObj,ray.origin, Quaternion.identity);//使用Quaternion.identity没有旋转值 防止上面突然变大
        effect.SetActive(true);
    }


    public virtual void randomPlay()

    { 
        Vector3 v;
        v = new Vector3();
        v.x = UnityEngine.Random.Range(0, Screen.width);
        v.y = UnityEngine.Random.Range(0, Screen.height);
        v.z = 0;
        PlayEffect(v);
    }

}
