/*
 * Plays a red flower's opening loop animation on start and, one second later, switches it to the
 * opened loop by setting the same Animator parameters with a new LoopActionType.
 */
using UnityEngine;
using System.Collections;

public class ep135_C3_FlowerAni : MonoBehaviour {
    public Animator flowerRedAni;
    bool flowerBool = false;
	// Use this for initialization
	void Start () {
        FlowerRedAniOpen();
        flowerBool = true;
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void FlowerRedAniOpen()
    {        
        flowerRedAni.SetBool("LoopAction", true);
        flowerRedAni.SetBool("Action", false);
        flowerRedAni.SetFloat("LoopActionType", 2);
    }

    private void FlowerRedAniOpened()
    {
        flowerRedAni.SetBool("LoopAction", true);
        flowerRedAni.SetBool("Action", false);
        flowerRedAni.SetFloat("LoopActionType", 1);
    }

    /// <summary>
    /// flowerBool is only set in Start, so after the single switch the loop just idles each frame.
    /// </summary>
    private IEnumerator TimeCheck()
    {
        while (true)
        {
            if (flowerBool)
            {
                flowerBool = false;
                yield return new WaitForSeconds(1.0f);           
                FlowerRedAniOpened();
            }
            yield return null;
        }
    }
}
