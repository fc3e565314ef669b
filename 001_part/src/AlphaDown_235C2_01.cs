/*
 * Fades out a group of effect objects and recycles their holder. Each frame it lowers every
 * material's alpha in effectObject by downSpeed per second. Once three or more of them have
 * reached alpha 0 or below, it deactivates its own GameObject and puts every alpha back to 1, so
 * the next activation starts fully opaque.
 */
using UnityEngine;  
using System;

[System.Serializable]
public class AlphaDown_235C2_01 : MonoBehaviour
{
    public float                    downSpeed;
    //위성 이펙트 오브젝트들
    public GameObject[]             effectObject;
    
    int                             finishEffectCount;
    public virtual void Start()
    {        
    }

    public virtual void Update()
    {
        // Reset every frame, so the count covers only the effects that are faded in this frame.
        finishEffectCount           = 0;

        foreach (var effect in effectObject)
        {
            //Effect가 0보다 크면 계속 진행..
            if (effect.renderer.material.color.a > 0)
            {
                Color color                         = effect.renderer.material.color;
                // For example, with downSpeed 0.5 at 60 fps alpha drops by about 0.0083 per frame,
                // which takes 1 to 0 in about two seconds. The last step can leave alpha slightly
                // below zero.
                color.a                             = effect.renderer.material.color.a - downSpeed * Time.deltaTime;
                effect.renderer.material.color      = color;

                continue;
            }

            //Effect가 0보다 작으면 갯수 증가..
            finishEffectCount++;
        }

        //effect가 모두 0보다 작으면 오브젝트를 비활성화...
        if (finishEffectCount >= 3)
        {
            transform
            .gameObject.SetActive(false);

            foreach(var effect in effectObject)
            {
                //알파값을 다시 1로 되돌린다..
                Color color                         = effect.renderer.material.color;
                color.a                             = 1f;
                effect.renderer.material.color      = color;
            }
        }
    }
        
    public virtual void Main()
    {
    }
}
