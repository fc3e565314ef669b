/*
 * Toast shown after login. ShowView broadcasts "OnLogin" and starts a half-second wait coroutine.
 * RefreshView shows either the localized guest text or the stored email, placed into the
 * "alert_login" text.
 */
using UnityEngine;
using System.Collections;

public class RalnerelToastUserEmail : RalnerelToastView 
{
	public UILabel uILabel;
	
	private string userEmail = string.Empty;
	
	#region MainView Override
	public override void ShowView()
	{
		base.ShowView();
		Messenger.Broadcast("OnLogin");
		StartCoroutine("WaitLodingScene");
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	#endregion
	
	public override void RefreshView()
	{
		//  게스트 계정일 경우에는 이메일 대신 게스트라고 보여준다.
		if ( PritevioPlatform.GetAccountManager().IsGuestIdMember() )
		{
			string strMyKey = PritevioPlatform.GetLocalizeManager().ReturnId("Loginfo__guest_msg");
			uILabel.text = strMyKey;
		}
		else
		{
			uILabel.text = userEmail;
			EmailTransform();
		}
	}
	
	public void ResetView(string email)
	{
		userEmail = email;
		RefreshView();
	}
	
	private void EmailTransform()
	{
		// 부분을 잘라, [u] 언더바 인덱스로 변환한다.
		string strFind = "[u]" + uILabel.text + "[/u]";
		
		string strEx = PritevioPlatform.GetLocalizeManager().ReturnId( "alert_login" );
		uILabel.text = strEx.Replace("[p0]", strFind );		
	}
	
	IEnumerator WaitLodingScene()
	{
		yield return new WaitForSeconds( 0.5f );
	}	
}
