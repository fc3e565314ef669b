using System;
using UnityEngine;

// 남아있는 응모권 중 무작위로 골라 3번 흔든다
[Serializable]
public class e201w3g3_Shaker : MonoBehaviour
{
    // 쉐이킹 오브젝트
    public GameObject[] shakeObject;
	public e201w3g3_Applebool shake;
    
    public float speed = 0.5f;
    
    public float rotation;
    
    // 딜레이
    public float delayTime = 1f;
    
    // 흔들림
    public int shakeCount = 10;
    
    // 흔들리는 축
    public string shakeRotationAxis = "z";
    
    // 진동
    private bool bStartAction = true;
    private bool bEndAction;    
    private bool bShaking;
	
	//진동 카운트
	private int count = 0;
	
	//랜덤 변수
	public int[] rand;
	public int random;
	public int random2;
	public int random3;
	
	private e201w3g3_InputManager Manager;
	
	public bool startCheck = false;
	
	public bool shakeCheck = false;
	
	public int timecount;
	
	public Vector3 originPos;
	
	
	
    /// <summary>
    /// Three random picks, so the same ticket can shake more than once. Only tickets whose GetBool
    /// is still true qualify.
    /// </summary>
    public virtual void ActionStart()
    {
		timecount = (int)Time.time;
		for(int i=0;i<3;i++){
		startCheck = false;
		bool next;
		next = true;
		Debug.Log("i : " + i);
		// This loop has no cap, so it only runs while some ticket still returns true.
		bool any = false;
		for(int j=0;j<shakeObject.Length;j++){
			if(shakeObject[j].GetComponent<e201w3g3_Applebool>().GetBool()) any = true;
		}
		if(!any) return;
		while(next){
			random = UnityEngine.Random.Range(0, shakeObject.Length);
				if(shakeObject[random].GetComponent<e201w3g3_Applebool>().GetBool()){
					Debug.Log("shake success");
					originPos = shakeObject[random].transform.position;
					shakeObject[random].SendMessage("PlayShake", SendMessageOptions.DontRequireReceiver);
					next = false;
				}
		}
		}
    }
}
