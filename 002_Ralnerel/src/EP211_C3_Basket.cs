/*
 * Handles catches in the basket. Entry by an object whose tag contains strCheckObjName counts as a
 * success if the object's name contains "banana", which reveals the next banana and spawns
 * FX_Success. Any other such object is a failure, which spawns FX_Fail and shakes the basket.
 * Either way the object is deactivated and "success" or "fail" is sent to CallBackObj. ScaleUp and
 * ScaleDown pulse ScaleObj while it is dragged. ReadyBananaCount then moves the basket to the
 * counting spot, and each BananaCount call flies one banana to its slot.
 */
using UnityEngine;

public class EP211_C3_Basket : MonoBehaviour {
	public GameObject BasketObj;
	public GameObject BasketCountPosition;
	public GameObject[] BananaObj;
	public GameObject CallBackObj;
	public string CallBackSendMessage = "CallBackCheckCatch";

	public int nSuccessCheckCount;
	public string strCheckObjName = "CollisionBox";
	public GameObject ScaleObj;
	public Vector3 vDefaultScale = Vector3.one;
	public float fMaxScaleRate = 1.2f;
	public float fScaleTime = 0.3f;
	public string strScaleEaseType = "linear";

	public GameObject[] BananaCountObjs;
	public int nBananaCount;
	public float fBasketMoveTime = 0.5f;
	public string strBasketEaseType = "easeInQuad";

	public float fBananaCountTime = 0.5f;
	public string strBananaCountEaseType = "easeInQuad";
	public float fBananaScaleRate = 1.2f;

	public GameObject FX_Success;
	public GameObject FX_Fail;
	public GameObject SE_Scale;
	public GameObject ShakeObj;
	public float fShakeTime = 0.3f;
	public Vector3 vShakeRotation = Vector3.zero;

	// Use this for initialization
	void Start () {
		// Scaling is relative to the scene-set size; with 1,1,1 and fMaxScaleRate 1.2, ScaleUp
		// targets 1.2,1.2,1.2.
		vDefaultScale = ScaleObj.transform.localScale;
	}
	
	public void ScaleUp()
	{
		if(SE_Scale != null)
		{
			SE_Scale.audio.Play();
		}

		// Stopping running tweens first keeps quick up/down calls from fighting over the scale.
		iTween.Stop(ScaleObj);
		iTween.ScaleTo(ScaleObj, iTween.Hash("scale", vDefaultScale * fMaxScaleRate, "time", fScaleTime, "easetype", strScaleEaseType));
	}

	public void ScaleDown()
	{
		iTween.Stop(ScaleObj);
		iTween.ScaleTo(ScaleObj, iTween.Hash("scale", vDefaultScale, "time", fScaleTime, "easetype", strScaleEaseType));
	}

	public void ShowBanana()
	{
		// Bananas appear in array order. The counter is held at the last index, so with 5 bananas
		// every success after the fifth re-activates BananaObj[4].
		if( nSuccessCheckCount >=0 && nSuccessCheckCount < BananaObj.Length)
		{
			BananaObj[nSuccessCheckCount].SetActive(true);
			nSuccessCheckCount++;
			
			if ( nSuccessCheckCount >= BananaObj.Length )
			{
				nSuccessCheckCount = BananaObj.Length-1;
			}
		}
	}

	public void ReadyBananaCount()
	{
		iTween.Stop(BasketObj);

		// Passing a Transform makes iTween match that object's scale, rotation and position, all
		// over the same time.
		iTween.ScaleTo(BasketObj, iTween.Hash("scale", BasketCountPosition.transform, "time", fBasketMoveTime, "easetype", strBasketEaseType));
		iTween.RotateTo(BasketObj, iTween.Hash("rotation", BasketCountPosition.transform, "time", fBasketMoveTime, "easetype", strBasketEaseType));
		iTween.MoveTo(BasketObj, iTween.Hash("position", BasketCountPosition.transform, "time", fBasketMoveTime, "easetype", strBasketEaseType));
	}

	public void BananaCount()
	{
		// The bound is BananaCountObjs.Length, so BananaObj needs at least that many entries; each
		// call moves only the next banana.
		if(nBananaCount < BananaCountObjs.Length )
		{
			iTween.Stop( BananaObj[nBananaCount] );
			iTween.RotateTo( BananaObj[nBananaCount], iTween.Hash("rotation", BananaCountObjs[nBananaCount].transform.eulerAngles, "time", fBananaCountTime, "easetype", strBananaCountEaseType, "islocal", false));
			// The scale target is taken from the banana's current localScale, so it grows by
			// fBananaScaleRate relative to its size when called.
			iTween.ScaleTo( BananaObj[nBananaCount], iTween.Hash("scale", BananaObj[nBananaCount].transform.localScale * fBananaScaleRate, "time", fBananaCountTime, "easetype", strBananaCountEaseType));
			iTween.MoveTo( BananaObj[nBananaCount], iTween.Hash("position", BananaCountObjs[nBananaCount].transform, "time", fBananaCountTime, "easetype", strBananaCountEaseType));
			nBananaCount++;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// The tag check uses Contains, so any tag that includes strCheckObjName passes.
		if(other.gameObject.tag.Contains( strCheckObjName ))
		{
			string strResult = string.Empty;
			if(other.gameObject.name.Contains("banana"))
			{
				strResult = "success";
				ShowBanana();
				GameObject fx = Instantiate(FX_Success) as GameObject;
				fx.transform.position = other.gameObject.transform.position;
				fx.SetActive(true);
			}
			else{
				strResult = "fail";
				GameObject fx = Instantiate(FX_Fail) as GameObject;
				fx.transform.position = other.gameObject.transform.position;
				fx.SetActive(true);
				iTween.ShakeRotation(BasketObj, iTween.Hash("amount", vShakeRotation, "time", fShakeTime));
			}
			// The object is deactivated before the callback, so the DestroyDropObject that
			// CallBackCheckCatch triggers finds it as an inactive entry.
			other.gameObject.SetActive(false);
			CallBackObj.SendMessage(CallBackSendMessage, strResult);
		}
	}
}
