/*
 * Keeps a stack of alert popups for the UI. Each popup prefab is built once per name and cached,
 * pushed onto the task manager when shown, and popped when closed. Show pushes the popup, sets a
 * panel depth from the stack size and plays a scale-in tween. Closing the top popup hides it with
 * a scale-out tween and shows the one beneath again. A shared dim backdrop is active whenever the
 * stack is non-empty, and an input block covers the screen while an open tween runs. The public
 * alert methods fetch localized text and pair it with a button callback through
 * AlertPopup.ResetView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlertController : ViewController
{		
	//Panel 
	protected GameObject dim = null;
	/// <summary>
	/// Full-screen input blocker. BlockInput creates it lazily at depth 10000, which is above every
	/// popup depth computed in this class.
	/// </summary>
	protected GameObject block = null;

	/// <summary>
	/// Cache of popup instances keyed by the name passed to Show. One instance per name is reused
	/// for every show of that name.
	/// </summary>
	private Dictionary<string, PopupView> popupDic = new Dictionary<string, PopupView>();
	/// <summary>
	/// Stack of open popups. Its top is the visible popup, and its count drives both the panel
	/// depth and the dim.
	/// </summary>
	private PopupTaskManager taskManager = new PopupTaskManager();
	
	//Depth 정보
	protected int baseDepth = 4010;
	/// <summary>
	/// Depth that ShowAction applies to the popup being shown. SetPanelDepth recomputes it on every
	/// Show.
	/// </summary>
	private int nCurrentDepth = 4010;
	
	/// <summary>
	/// While true, every Show keeps the popups behind it on the stack instead of removing them.
	/// </summary>
	public bool systemPopupOpen { get; private set; }

	public void SetSystemPopupOpen( bool value )
	{
		systemPopupOpen = value;
	}
    
    public AlertPopup Show( bool bOverLap = true ) 
	{
		// Every caller of this overload shares the single pooled instance named AlertPopup. A
		// second Show while it is on top therefore returns the same object for ResetView to
		// refill.
		return Show("AlertPopup", bOverLap);
	}

	private AlertPopup Show(string name, bool bOverLap = false) 
	{
		AlertPopup popup = GetPopupViewByPool( name );
		// If the pooled popup is already on top, it is returned as is, without pushing it twice or
		// replaying the open tween.
		if (popup.Equals(GetCurrentPopup()))
		{
			return popup;
		}
		
		if (systemPopupOpen) 
		{
			// systemPopupOpen is true here, so this forces overlap whatever the caller passed.
			bOverLap = systemPopupOpen;
		}
		
		popup.isOverLap = bOverLap;
		
		// AddPopup must run before SetPanelDepth, because SetPanelDepth reads a stack count that
		// includes this popup. ShowAction then applies the resulting depth.
		AddPopup( popup );
		SetPanelDepth(popup);
		
		popup.ShowView();
		ShowAction( popup.gameObject );
		
		return popup;
	}
	
	public void Close( PopupView obj )
	{
		RemovePopup( obj );
		CheckGoogleLog();
	}
	
	public void Close()
	{
		// The stack must not be empty, because RemovePopup calls Equals on its argument.
		RemovePopup( taskManager.GetTopPopup() );
		CheckGoogleLog();
	}
	
	public void AllClose()
	{
		// The count is read once up front, so the loop runs that many removals while the stack
		// shrinks.
		int nCount = taskManager.GetPopupCount();
		PopupView popup;
		for( int i = 0 ; i < nCount ; i++ )
		{
			popup = taskManager.Remove();
			if (popup != null) 
			{
				popup.CloseView();
			}
		}
		CheckDim();
		
		CheckGoogleLog();
	}
	
	/// <summary>
	/// 씬 이동시 창 초기화
	/// </summary>
	public void Clear()
	{
		// Called on scene change. It forgets the stack and the cached instances, and destroys only
		// the dim and the input block.
		taskManager.Clear();
		popupDic.Clear();
		
		//Popup 관련 obj null 처리
		Destroy( dim );
		// Once destroyed, Unity's null check on these fields succeeds, so CheckDim and BlockInput
		// build fresh objects on their next use.
		Destroy( block );
	}

	public AlertPopup GetCurrentPopup()
	{
		// The cast requires the top popup to be an AlertPopup.
		return (AlertPopup)taskManager.GetTopPopup();
	}

	public int GetPopupCount()
	{
		return taskManager.GetPopupCount();
	}

	private AlertPopup GetPopupViewByPool( string name )
	{
		PopupView popup;
		if( popupDic.ContainsKey(name) )
		{
			popup = popupDic[name];
		}
		else 
		{
			// On a cache miss, a new object is requested from the popup manager by name, parented
			// under this controller at the origin with unit scale, and its PopupView is cached.
			GameObject go = PritevioPlatform.GetPopupManager().GetAlertPopupByName( name );
			go.name = name;
			go.transform.parent = transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			popup = go.GetComponent<PopupView>();
			
			popupDic.Add( name, popup );
		}
		
		return (AlertPopup)popup;
	}
	
	private void AddPopup( PopupView popup )
	{
		PopupView backPopup;
		// With overlap, the previous top stays on the stack and only plays its hide tween.
		// Otherwise the previous top is taken off the stack before the new popup goes on, so
		// closing the new popup does not bring it back.
		if( popup.isOverLap )
		{
			//over lap 팝업은 뒤에 창으로 데리고 온다. 
			backPopup = taskManager.GetTopPopup();
			if( backPopup != null )
			{	
				HideAction( backPopup.gameObject );
			}
		}
		else 
		{
			//back lap, realAll 은 보여지던 창을 close 시킨다. 
			backPopup = taskManager.Remove();
			if( backPopup != null )
			{
				HideAction( backPopup.gameObject );
			}
		}
		taskManager.Add( popup );
		CheckDim();
	}
	
	public void RemovePopup( PopupView obj )
	{
		// When the top popup is closed, it is popped and hidden, the popup underneath is shown
		// again with its open tween, and the dim is updated.
		if( obj.Equals(taskManager.GetTopPopup()) )
		{
			PopupView popup = taskManager.Remove();
			HideAction( popup.gameObject );
			
			popup = taskManager.GetTopPopup();
			if( popup != null )
			{
				popup.ShowView();
				ShowAction( popup.gameObject );
			}
			CheckDim();
		}
		else 
		{
			// A popup below the top is taken out of the stack without touching the visible popup
			// or the dim.
			PopupView popup = taskManager.Remove( obj );
			if( popup != null ){
				HideAction( popup.gameObject );
			}else 
			{
				UnityEngine.Debug.Log("PopupView : null error");
			}
		}
	}

	private void SetPanelDepth(PopupView popup)
	{
		int nCount = taskManager.GetPopupCount();
		// Example: with three popups stacked after AddPopup, the depth is 4010 + 10 × 3 = 4040.
		// With zero or one popup it stays at baseDepth, 4010.
		if (nCount <= 1) {
			nCurrentDepth = baseDepth;
		} else {
			nCurrentDepth = baseDepth + (10 * nCount);
		}
	}

	private void ChangePanelDepth(PopupView popup, int depth)
	{
		List<UIPanel> panelList = new List<UIPanel> ();
		panelList.AddRange (popup.GetComponentsInChildren<UIPanel> (true));
		// Panels are sorted by their current depth, so their relative order inside the popup is
		// kept through the renumbering.
		panelList.Sort ((x, y) => x.depth.CompareTo (y.depth));
		for (int i = 0; i < panelList.Count; i++) {
			// depth accumulates i, so the sorted panels get start, start+1, start+3, start+6 and
			// so on. For example, starting from 4040 gives 4040, 4041, 4043.
			depth += i;
			panelList [i].depth = depth;
		}
	}

	//애니메이션 오픈 인터페이스. protected 붙은 것이 오면 오버라이드 해서 사용
	protected virtual void ShowAction( GameObject obj ) 
	{
		// Input stays blocked from the start of the tween until CompleteShowAction runs.
		BlockInput( true );
		ChangePanelDepth (obj.GetComponent<PopupView>(), nCurrentDepth);

		// Outside the platform scene there is no tween: the popup appears at once and input is
		// released immediately.
		if (!PritevioPlatform.GetAppManager().IsPlatformScene()) {
			CompleteShowAction( obj );
			return;
		}

		iTween.Stop( obj );
		// Any running tween is stopped and the scale reset to one, so ScaleFrom grows the popup
		// from zero to full size even if a hide tween was halfway through.
		obj.transform.localScale = Vector3.one;
		
		Hashtable ht = iTween.Hash("scale" , Vector3.zero, "time", 0.4f, "easetype", iTween.EaseType.easeOutExpo, "oncompletetarget", gameObject, 
		                           "oncomplete", "CompleteShowAction", "oncompleteparams", obj);
		iTween.ScaleFrom( obj, ht );
	}

	//애니메이션 종료후 팝업 오픈 처리
	//오픈하기 위한 스크립트가 있는  go를 넘겨 받아서 작업
	protected virtual void CompleteShowAction( GameObject obj )
	{
		BlockInput( false );
	}
		
	//애니메이션 클로즈 인터페이스. public 으로 FlowController 에서 부른다.
	public virtual void HideAction( GameObject obj ) 
	{
		// Popups shown with overlap keep their depth when hidden. The others drop to 4000, which
		// is above the dim at 3999 but below the 4010 base.
		if (!obj.GetComponent<PopupView>().isOverLap) {
			ChangePanelDepth (obj.GetComponent<PopupView>(), 4000);
		}

		if (!PritevioPlatform.GetAppManager().IsPlatformScene()) {
			CompleteHideAction( obj );
			return;
		}

		iTween.Stop( obj );
		obj.transform.localScale = Vector3.one;

		Hashtable ht = iTween.Hash("scale" , Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, 
		                           "oncompletetarget", gameObject, 
		                           "oncomplete", "CompleteHideAction", 
		                           "oncompleteparams", obj);
		// ScaleTo shrinks the popup to zero over 0.3 seconds, then iTween invokes
		// CompleteHideAction by name with the object.
		iTween.ScaleTo( obj, ht );
	}
	
	//애니메이션 종료후 팝업 클로즈 처리
	//tween 값이 0이 되므로 바로 삭제 하지 않는다
	protected virtual void CompleteHideAction( GameObject obj )
	{
		obj.GetComponent<PopupView>().HideView();
	}
	
	public void CheckDim()
	{
		//dim이 없으면 생성
		if( dim == null )
		{
			dim = PritevioPlatform.GetPopupManager().GetDimBlock();
			dim.name = "DimBlock";
			dim.transform.parent = transform;
			dim.transform.localPosition = Vector3.zero;
			dim.transform.localScale = Vector3.one;
			// 3999 puts the dim below every popup depth set in this class, which all start at
			// 4000.
			dim.GetComponent<UIPanel>().depth = 3999;
		}
		
		//dim 에서는 버튼 이벤트를 막고있으므로 열려 있는 창이 더이상 없다면 dim 을 비활성화 시키자
		if(taskManager.GetPopupCount() > 0)
		{
			dim.SetActive( true );
		}
		else 
		{
			dim.SetActive( false );
		}
	}
	
	/// <summary>
	/// UI Input 막기.
	/// </summary>
	public void BlockInput( bool isBlock )
	{
		if (block == null) 
		{
			block = PritevioPlatform.GetPopupManager().GetInputBlock();
			block.name = "InputBlock";
			block.transform.parent = transform;
			block.transform.localPosition = Vector3.zero;
			block.transform.localScale = Vector3.one;
			block.GetComponent<UIPanel>().depth = 10000;
		}
		
		block.SetActive( isBlock );
	}
	
	/// <summary>
	/// Returns null outside the login_check flow, so callers must handle a null popup.
	/// </summary>
	public AlertPopup NetworkErrorAlertPopup()
	{
		//업로드 실패는 인트로에서만 노출
		if(FlowController.currentFlowName != FlowName.login_check )
			return null;

		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_network_fail");

		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
		
		// Each of these alerts passes its own pool name, so it gets a cached instance separate
		// from the shared AlertPopup instance.
		return Show("Alert_network_fail", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}

	public AlertPopup NetworkRetryAlertPopup()
	{		
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_network_retry");

		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
		
		return Show("Alert_network_retry", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}

	public AlertPopup NetworkPritevioServiceLimitPopup()
	{		
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_offline_notwork");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
		
		AlertPopup popup = Show("alert_offline_notwork", true).ResetView(bodyText
		                                   ,leftButtonTitle,OfflineModeStart);
		// The X button is hidden and background taps are ignored, so only the confirm button
		// closes this alert, and that button starts offline mode.
		popup.PreventEasyClose();
		return popup;
	}
	
	public AlertPopup FirstConnectNetError()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("restart_network_new");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
		
		// Uses the same alert_login_fail instance as LoginFailAlertPopup. Confirming restarts at
		// the splash scene.
		AlertPopup popup = Show("alert_login_fail", true).ResetView(bodyText,leftButtonTitle,ChangeOnlineMode);
		popup.PreventEasyClose();
		return popup;
	}
	
	public AlertPopup LoginFailAlertPopup()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_login_fail");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		return Show("alert_login_fail", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}

	public AlertPopup PasswordFormErrorAlertPopup()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_enterpw");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		return Show("alert_join_enterpw", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}
	
	public AlertPopup EmailFormErrorAlertPopup()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_login_inputemail");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		return Show("Alert_network_fail", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}
	
	public AlertPopup AlreadySecessionEmailAlertPopup()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_breakAccount_email");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		return Show("alert_breakAccount_email", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}

	public AlertPopup PasswordChangeSendEmailAlertPopup()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("alert_pw_newpwsent");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		return Show("alert_pw_newpwsent", true).ResetView(bodyText, leftButtonTitle, FuncCallbackdummy );
	}

		
	public AlertPopup AppFinish()
	{
		string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_appfinish");
		
		string leftButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel");

		string rightButtonTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		
		// Cancel is wired to the parameterless Close, which removes whatever popup is on top.
		// Confirm quits the app.
		return Show("alert_exit_app", true).ResetView(bodyText, leftButtonTitle, rightButtonTitle, Close, AppExit);
	}
	
	// EmptyVoid
	private void FuncCallbackdummy()
	{
	}

	private void OfflineModeStart()
	{
		// Only raises OfflineModeController.startOffSystem.
		OfflineModeController.startOffSystem = true;
	}

	private void ChangeOnlineMode()
	{
		// Stops the music, marks the next main landing as the first, clears the popup manager and
		// loads the splash scene.
		RALNERELSoundPlayer.StopBgm();
		SystemGlobal.firstMainLanding = true; 
		PritevioPlatform.GetPopupManager().Clear ();
		Application.LoadLevel("DLA_SplashScene");
	}
	
	private void AppExit()
	{
		Ralnerel.RalnerelApplicationContext.AppQuit();
	}
}
