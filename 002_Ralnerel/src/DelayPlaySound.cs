using UnityEngine;
using System.Collections;

//Action 완료후 sound를 재생해야 하는 item에 할당되어 있는 script
public class DelayPlaySound : MonoBehaviour
{
    public float delay;                 //시간 간격
    public AudioSource audioSource;     //재생될 소리
    private bool isAddDelay;            //중간에 delay 추가 발생으로 인한 flag

	void OnEnable ()
    {
        // Skipped while an additional delay is waiting, so the sound is not started twice.
        if(!isAddDelay)            
            StartCoroutine(PlaySound(delay));          
    }

    //delay가 지난 후 audio 소스를 플레이하는 코드
    IEnumerator PlaySound(float delay)
    {
        yield return new WaitForSeconds(delay);
        audioSource.Play();
        isAddDelay = false;
    }

    //Action이 진행되고 있을 때 다음 Action은 기존 설정보다 더 오래 Action이 진행되어야할 때 받아오는 message
    void additionalDelay(float addDelay)
    {
        Debug.Log("=======> recive message");
        isAddDelay = true;
        // The extra time stays in delay and also applies to later enables, e.g. a delay of 1 plus
        // 2 gives 3 from now on.
        delay += addDelay;
        StopAllCoroutines();
        StartCoroutine(PlaySound(delay));
    }
}
