using UnityEngine;
using System.Collections;

//이동할 item에 할당되어 있는 script
public class AlertAction : MonoBehaviour
{
    public int alertTimeSec;                //경고가 반복 되는 시간(초)
    public GameObject[] targetItemList;     //경고가 발생되면 반응할 item list
    public AudioSource AlertSound;          //경고시 재생할 소리
    public bool enableDoubleEffSound;       //재생될 소리가 2번 겹쳐서 연출 되야 하는 지 판단하는 flag
    public float tweenDuration;
    private bool isSoundPlay;               //소리가 재생 중인지 판단하는 flag
    private float count;                    //count 변수
    private float[] seqCounter;             //item에 alert 연출이 몇번 재생되었는지 카운트하며 alertSeqCount와 비교
    public int alertSeqCount;               //item에 alert 연출이 기본적으로 묶여 있어야 하는 횟수
    public float doubleEffDelay;            //두개의 소리가 연속되어 재생될 시 사이의 간격

	// Use this for initialization
	void Start ()
    {
        startCount();
        // Sized to match targetItemList; SequnceCounter indexes it by item position.
        seqCounter = new float[targetItemList.Length];
	}

    //alert 발생 시 회수를 카운팅 해주는 코드
    void counting()
    {
        count++;

        // counting runs once a second, so with alertTimeSec 5 the alert fires at 5, 10, 15 s. A
        // value of 0 or less is never reached, and the alert never fires.
        if (count == alertTimeSec)
        {
            Debug.Log("Alert Alert Alert !!!!!!");
            Alert();
            count = 0;
        }
    }

    //count start
    void startCount()
    {
        Debug.Log("Start");
        InvokeRepeating("counting", 1f, 1f);
    }

    void resetCount()
    {
        for(int i = 0; i < targetItemList.Length; i++)
        {
            iTween.Stop(targetItemList[i]);
            seqCounter[i] = 0;
        }

        AlertSound.Stop();
        count = 0;
        // Also stops the repeating count, so alerts stay off until startCount is called again.
        CancelInvoke("counting");
    }

    void Alert()
    {
        for (int i = 0; i < targetItemList.Length; i++)
        {
            // The item's index is passed back to SequnceCounter, which runs each time a ping-pong
            // leg completes and stops the tween after alertSeqCount legs.
            iTween.MoveBy(targetItemList[i], iTween.Hash("z", -0.05f, "time", tweenDuration, "delay", 0f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "oncomplete", "SequnceCounter", "oncompletetarget", gameObject, "oncompleteparams", i));
        }
        if (enableDoubleEffSound)
        {
            StartCoroutine(doubleEffSound(doubleEffDelay));
        }
        else
        {
            AlertSound.Play();
        }

    }

    //item에 alert 연출이 몇번 발생 되었는지 카운트 해주고 횟수가 기본 시퀀스만큼 혹은 그 이상이면 연출이 종료
    void SequnceCounter(int index)
    {
        seqCounter[index]++;

        // Exact equality: the counter is reset to 0 here, so it never goes past alertSeqCount.
        if(alertSeqCount == seqCounter[index])
        {
            iTween.Stop(targetItemList[index]);
            seqCounter[index] = 0;       
         }
    }

    IEnumerator doubleEffSound(float delay)
    {
        AlertSound.Play();
        yield return new WaitForSeconds(delay);
        AlertSound.Play();    
    }
}
