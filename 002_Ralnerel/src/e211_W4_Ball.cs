/*
 * Ends a ball with a success or failure effect. SuccessObj or FailObj spawns the matching effect
 * prefab, if set, at BallObj's position with the prefab's rotation, then destroys BallObj. Both
 * calls destroy the ball even when no effect is set.
 */
using UnityEngine;

public class e211_W4_Ball : MonoBehaviour {

 
    public GameObject BallObj;
    public GameObject Eff_Fail;
    public GameObject Eff_Success;
    void Start()
    {
        if(BallObj == null)
        {
            BallObj = this.gameObject; 
        }
    }

	public void SuccessObj()
	{
		if(Eff_Success != null)
		{
			GameObject EffEffect = (GameObject) Instantiate(Eff_Success, BallObj.transform.position, Eff_Success.transform.rotation);
			EffEffect.SetActive(true); 
		}
		
		DestroyObj(); 	
	}
    //실패 이펙트
    public void FailObj()
    {
        if (Eff_Fail != null)
        {
            GameObject EffEffect = (GameObject)Instantiate(Eff_Fail, BallObj.transform.position, Eff_Fail.transform.rotation);
            EffEffect.SetActive(true);
        }
			
		DestroyObj(); 
    }
	
	void DestroyObj()
	{ 
		Destroy(BallObj); 
	}
}
