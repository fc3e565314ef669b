/*
 * Shows the user's coupon cards in a recycling NGUI scroll list, or an empty-state object when
 * there are none. ShowView calls Setup, which takes the coupon manager's card list. RefreshView
 * then either shows the empty state or fills the list through SetUIScrollView. SetUIScrollView
 * sets the wrap range, fills the visible children and pads short lists with add-coupon slots.
 * Later items are handed to OnInitializeItem as the wrap recycles children. Closing through the
 * close button reopens the shop popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using MiniJSON;
using UnityEngine;

public class PageCoupon : RalnerelPageModalView
{
	public UIScrollView scrollView;

	public UIWrapContent wrap;

	public GameObject emptyData;

	public int viewItemCount;

	public int nWrapChildrenCount;

	private List<CouponCardData> listCouponCardData = new List<CouponCardData>();

	/// <summary>
	/// Set only by OnClickCloseButton and cleared on each ShowView, so CloseView reopens the shop
	/// only after an explicit close.
	/// </summary>
	private bool userInputCloseButton;

	public int addButtonDefaultCount = 3;

	public override void ShowView()
	{
		base.ShowView();
		userInputCloseButton = false;
		Setup();
	}

	public void OnClickCloseButton()
	{
		userInputCloseButton = true;
	}

	public override void CloseView()
	{
		base.CloseView();
		if (userInputCloseButton)
		{
			PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3", false);
		}
	}

	public override void RefreshView()
	{
		base.RefreshView();
		if (listCouponCardData.Count == 0)
		{
			emptyData.SetActive(true);
			scrollView.gameObject.SetActive(false);
		}
		else
		{
			emptyData.SetActive(false);
			scrollView.gameObject.SetActive(true);
			SetUIScrollView();
		}
	}

	public void Setup()
	{
		// The list reference is taken before SetupCouponCardData runs, and RefreshView and the
		// wrap callback read this same reference.
		listCouponCardData = PritevioPlatform.GetCouponManager().ListCouponCardData;
		PritevioPlatform.GetCouponManager().SetupCouponCardData();
		BaseCouponPage();
	}

	private void BaseCouponPage()
	{
		if (listCouponCardData.Count == 0)
		{
			emptyData.SetActive(true);
		}
		else
		{
			emptyData.SetActive(false);
		}
	}

	private void SetUIScrollView()
	{
		wrap.minIndex = 0;
		viewItemCount = 4;
		int couponCount = listCouponCardData.Count;
		// With 4 visible slots and 2 coupons, maxIndex stays 3 and nWrapChildrenCount becomes 2.
		// The pivot is then Center, children 0 and 1 get cards, and child 2 gets an add button.
		if (couponCount <= viewItemCount)
		{
			wrap.maxIndex = viewItemCount - 1;
			nWrapChildrenCount = viewItemCount - (viewItemCount - listCouponCardData.Count);
		}
		else if (couponCount >= wrap.transform.childCount)
		{
			wrap.maxIndex = couponCount - 1;
			nWrapChildrenCount = wrap.transform.childCount;
		}
		else
		{
			wrap.maxIndex = couponCount - 1;
			nWrapChildrenCount = couponCount;
		}
		if (nWrapChildrenCount <= addButtonDefaultCount)
		{
			scrollView.contentPivot = UIWidget.Pivot.Center;
		}
		else
		{
			scrollView.contentPivot = UIWidget.Pivot.TopLeft;
		}
		for (int i = 0; i < wrap.transform.childCount; i++)
		{
			CouponCardUI card = wrap.transform.GetChild(i).GetComponent<CouponCardUI>();
			// Every child is hidden first, so a child beyond both counts stays blank.
			card.ObjectVisible(false);
			if (i < nWrapChildrenCount)
			{
				card.Setup(listCouponCardData[i]);
				card.gameObject.SetActive(true);
				card.UIRefresh();
			}
			else if (i < addButtonDefaultCount)
			{
				card.gameObject.SetActive(true);
				card.UIRefreshAddButton();
			}
		}
		wrap.onInitializeItem = OnInitializeItem;
		// Unity cannot start a coroutine on an inactive object, so the reset is skipped in that
		// case.
		if (base.gameObject.activeSelf)
		{
			StartCoroutine(ResetScrollview());
		}
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Real indexes past the list, such as the padding up to maxIndex 3 for short lists, are
		// left untouched.
		if (realIndex < listCouponCardData.Count)
		{
			go.GetComponent<CouponCardUI>().Setup(listCouponCardData[realIndex]);
			go.GetComponent<CouponCardUI>().UIRefresh();
		}
	}

	private IEnumerator ResetScrollview()
	{
		// Sorting and the position reset run 0.01 seconds later, not in the same call as the child
		// setup.
		yield return new WaitForSeconds(0.01f);
		wrap.SortAlphabetically();
		scrollView.ResetPosition();
	}

	public void OnClickAddCoupon()
	{
		// Guest accounts are asked to join first. CallBackJoin closes this page and opens the
		// sign-up popup, and choosing later does nothing.
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			CouponStringTableController couponStringTableController = PritevioPlatform.GetTableData().GetCouponStringTableController();
			string title = couponStringTableController.ReturnId("C_Alert_joinfirst");
			string cancel = couponStringTableController.ReturnId("C_Btn_later");
			string submit = couponStringTableController.ReturnId("C_Btn_join");
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, cancel, submit, CallBackFunc, CallBackJoin);
		}
		else
		{
			PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPopupController().Show("Popup_AddCoupon").RefreshView();
		}
	}

	private void CallBackFunc()
	{
	}

	private void CallBackJoin()
	{
		CloseView();
		PritevioPlatform.PopupManager.GetPopupController().Show("Popup_SignUp");
	}
}
