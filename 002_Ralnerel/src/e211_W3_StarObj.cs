/*
 * Ends a star. Crash spawns Eff_Crash at the star's position, grows StarObj by ScaleRate while
 * fading it out over FadeTime, and the fade's completion calls DestroyObj to destroy it.
 * DestroyObj can also arrive by message, which removes the star at once without the animation.
 */
using UnityEngine;

public class e211_W3_StarObj : MonoBehaviour {

    public GameObject StarObj;
    public GameObject Eff_Crash;
	

    //이펙트 크기
    public float ScaleRate = 1.5f; 

    //Fade시간
    public float FadeTime = 0.3f; 

    //Fade 이지 타입
    public string FadeEaseType = "linear";
    void Start()
    {
        if(StarObj == null)
        {
            StarObj = this.gameObject;
        }
    }

	public void Crash()
	{
		if(Eff_Crash != null)
		{
			GameObject EffEffect = (GameObject) Instantiate(Eff_Crash);
			EffEffect.transform.position = StarObj.transform.position;
			EffEffect.SetActive(true); 
		}
		
		//이펙트 애니메이션 실행
        iTween.ScaleTo(StarObj, iTween.Hash("scale", StarObj.transform.localScale * ScaleRate, "time", FadeTime, "easetype", FadeEaseType));
        iTween.FadeTo(StarObj, iTween.Hash("alpha", 0f, "time", FadeTime, "easetype", FadeEaseType, "includechildren", false, "oncomplete", "DestroyObj", "oncompletetarget", this.gameObject));
	}
	
	
	//제거
	public void DestroyObj()
	{
		Destroy(StarObj); 
	}
}
