/*
 * Shows saved login IDs as rows, one EasyLoginID per entry up to the number of rows, and lets the
 * user pick or delete one. Picking highlights the row; half a second later TestResult calls
 * AccountLoginResult, which shows the email toast for the chosen ID and closes the popup. Deleting
 * removes the account through the account manager and redraws.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using Ralnerel;
using Ralnerel.Adapters;
using Ralnerel.Result;
using UnityEngine;
public class PopupEasyLogin : RalnerelPopupUIView
{
	public EasyLoginID[] loginIDArray;

	public UIGrid grid;

	private string selectedEmailId;

	private List<string> strIDList = new List<string>();

	public override void ShowView()
	{
		base.ShowView();
		this.BindingData();
		this.RefreshView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	public override void RefreshView()
	{
		// An empty list closes the popup, for example after the last ID is deleted.
		if (strIDList.Count == 0)
		{
			CloseView();
		}

		// Rows past the list length are closed: with 3 IDs and 5 rows, rows 3 and 4 are hidden,
		// and the grid then closes the gaps.
		for (int i = 0; i < this.loginIDArray.Length; i++)
		{
			if (i < strIDList.Count)
			{
				this.loginIDArray[i].ShowView();
				this.loginIDArray[i].ResetView(strIDList[i]);
			}
			else
			{
				this.loginIDArray[i].CloseView();
			}
		}
		this.grid.Reposition();
	}

	public void OnClickIDButton(EasyLoginID idObj)
	{
		this.selectedEmailId = idObj.GetLoginID();
		PDebug.Log("Login ID : " + this.selectedEmailId);
		idObj.SelectCheck();
		base.Invoke("TestResult", 0.5f);
	}

	public void OnClickDeleteButton(EasyLoginID idObj)
	{
		string loginID = idObj.GetLoginID();
		RalnerelApplicationContext.GetConext().GetAccountManager().RemoveRalnerelAccount(loginID);
		this.strIDList.Remove(loginID);
		PDebug.Log("Remove ID : " + loginID);
		this.RefreshView();
	}

	private void BindingData()
	{
		// Rebuilds the list from scratch on every ShowView, with three generated IDs numbered 1 to
		// 3.
		this.strIDList.Clear();
		for (int i = 0; i < 3; i++)
		{
			this.strIDList.Add(string.Format("ID{0}@gmail.com", i + 1));
		}
	}

	public void AccountLoginResult(AccountLoginResultData pResult)
	{
		// The cast gives null if the toast is not a RalnerelToastUserEmail, and the next line then
		// throws.
		RalnerelToastUserEmail ralnerelToastUserEmail = PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController().Get("RalnerelToast_UserEmail", false) as RalnerelToastUserEmail;
		ralnerelToastUserEmail.ResetView(this.selectedEmailId);
		ralnerelToastUserEmail.ShowView();
		CloseView();
	}

	private void TestResult()
	{
		AccountLoginResult(null);
	}
}
