using UnityEngine;
using System.Collections;

/// <summary>
/// Counts success messages and, once clearCount is reached, runs the clear effects and shows
/// SucsessCut after 1.5 s.
/// </summary>
public class ActionItem_Clear : MonoBehaviour
{
    public GameObject ClearEffSnd;      //클리어시 나타나는 이펙트,소리를 묶은 게임오브젝트.
    public GameObject SucsessCut;
    public int clearCount;              //성공시 기본적으로 일어나는 것과 별도로 발생되어야 하는 Action이 몇개인지 기입

    private int count;

    private bool isMaxCount;

	// Use this for initialization
	void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update()
    {
	
	}

    //성공시 발생되어야 하는 부수적인 Action들이 총 몇개인지 카운트하는 메서드
    void CountAction()
    {
        Debug.Log("=====dev======> countAction");
        count++;
        // Uses >= so each further CountAction message runs the clear sequence again.
        if(count >= clearCount)
        {
            //성공에 대한 연출들을 call
            gameObject.SendMessage("chageController", SendMessageOptions.DontRequireReceiver);
            ClearEffSnd.SetActive(true);
            StartCoroutine(nextScene(1.5f));
            Debug.Log("=====dev======> Clear!!");
         }
    }


    IEnumerator nextScene(float delay)
    {
        yield return new WaitForSeconds(delay);
        SucsessCut.SetActive(true);
    }
}
