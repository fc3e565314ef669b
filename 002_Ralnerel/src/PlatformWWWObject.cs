/*
 * Wraps a Unity WWW exchange and decides whether it succeeded. IsSuccess also captures the
 * response text or the error message, so SuccessWWWText is filled only by a successful IsSuccess
 * call.
 */
using System;
using UnityEngine;
using Ralnerel;

/// <summary>
/// ASYNC Request, Response, Exception, Handler, Not Success
/// </summary>
public class PlatformWWWObject
{
	private WWW unityWWW;
	public WWW UnityWWW{
		get {return unityWWW;}
	}

	public string SuccessWWWText{
		get;
		private set;
	}

	private string errorMessage;
	public string ErrorMessage{
		get {return this.errorMessage;}
	}
	
	private bool timeOutError;
	public bool TimeOutError {
		get { return timeOutError; }
	}

	public PlatformWWWObject ()
	{
		unityWWW = null;
		SuccessWWWText = string.Empty;
		errorMessage = string.Empty;
		timeOutError = false;
	}
	
	
	public void SetWWWData(WWW www)
	{
		this.unityWWW = www;
	}
	
	public void SetTimeOutError()
	{
		this.timeOutError = true;
	}
	
	public bool IsSuccess()
	{
		// A missing WWW or a flagged timeout counts as a failure, whatever the WWW object holds.
		if( UnityWWW==null || timeOutError==true)
		{
			return false;
		}
		else
		{
			// A null error means success, and the text is copied so callers can read it from
			// SuccessWWWText.
			if(UnityWWW.error==null)
			{
				this.errorMessage = string.Empty;
				SuccessWWWText = this.UnityWWW.text;
				return true;
			}
			else
			{
				this.errorMessage = UnityWWW.error;
				return false;
			}
		}
	}
}
