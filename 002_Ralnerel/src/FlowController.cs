/*
 * Runs the startup chain of flows by name. Start fills listFlow in a fixed order, and NextFlow
 * walks that list: each flow writes its own name into the static currentFlowName, and the first
 * flow whose name matches the requested one is started. Each flow's FlowEnd calls NextFlow again,
 * so control passes from flow to flow. The names defaultName, popup_usage_agreement and endAllFlow
 * are handled before the scan, and once dataSetEnd is true a non-empty flowNameQueue overrides the
 * requested name.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FlowController : MonoBehaviour {
	
	public FlowName		currentFlow = FlowName.defaultName;		
	/// <summary>
	/// Shared with every flow: each SetFlowControllerCurrentFlowName writes it, and NextFlow
	/// compares it with the requested name.
	/// </summary>
	public static FlowName		currentFlowName = FlowName.defaultName;		
	
	/// <summary>
	/// Order matters, because the first flow whose name matches is the one started.
	/// </summary>
	List< IPlatformFlow > listFlow = new List< IPlatformFlow >();
	Queue< FlowName > flowNameQueue = new Queue< FlowName >();
	/// <summary>
	/// Set by PlatformDataEndFlow; from then on NextFlow takes names from flowNameQueue while it
	/// holds any.
	/// </summary>
	public bool dataSetEnd { get; set; }
    public bool goToEpisode { get; set; }
    public string goToEpisodeId { get; set; }

	void Start() {
		if(this.listFlow.Count != 0)
			this.listFlow.Clear();
		
		listFlow.Add(GetComponent< OptionalXmlFlow >());
		
		LoginCheckFlow loginCheckFlow = new LoginCheckFlow();
		listFlow.Add(loginCheckFlow);
		
		AccountInfoFlow accountInfoFlow = new AccountInfoFlow();
		listFlow.Add(accountInfoFlow);
		
		PointFlow pointFlow = new PointFlow();		
		listFlow.Add(pointFlow);
		
		ActionLogCheckFlow actionLogCheckFlow = new ActionLogCheckFlow();
		listFlow.Add(actionLogCheckFlow);
		
		PermissionFlow permissionFlow = new PermissionFlow();
		listFlow.Add(permissionFlow);
		
		PurchaseHistoryFlow shopHistoryFlow = new PurchaseHistoryFlow();
		listFlow.Add(shopHistoryFlow);
		
		PlayHistoryFlow playHistoryFlow = new PlayHistoryFlow();
		listFlow.Add(playHistoryFlow);
		
		PlayRotationFlow playRotationFlow = new PlayRotationFlow();
		listFlow.Add(playRotationFlow);
		
		PlayRotationRewardHistoryFlow playRotationRewardHistoryFlow = new PlayRotationRewardHistoryFlow();
		listFlow.Add(playRotationRewardHistoryFlow);
		
		ReportDataFlow reportDataFlow = new ReportDataFlow();
		listFlow.Add(reportDataFlow);
		
		QuestFlow questFlow = new QuestFlow();
		listFlow.Add(questFlow);
		
		AppPushAgreeFlow appPushAgreeFlow = new AppPushAgreeFlow();
		listFlow.Add(appPushAgreeFlow);
		
		
		AttendanceFlow attendanceFlow = new AttendanceFlow();
		listFlow.Add(attendanceFlow);
		
		PlatformDataEndFlow platformDataEndFlow = new PlatformDataEndFlow();
		listFlow.Add(platformDataEndFlow);
		
		// The recommend controller is listed as a flow too, between platform data end and page
		// move.
		listFlow.Add(PritevioPlatform.AccountManager.PlayHistoryController.recommendController);
		
		PageMoveFlow pageMoveFlow = new PageMoveFlow();
		listFlow.Add(pageMoveFlow);
		
		HeaderViewFlow headerViewFlow = new HeaderViewFlow();
		listFlow.Add(headerViewFlow);
		
		PromotionPopupFlow promotionPopupFlow = new PromotionPopupFlow();
		listFlow.Add(promotionPopupFlow);
		
		PromotionBottomFlow topPromotionBottomFlow = new PromotionBottomFlow();
		listFlow.Add(topPromotionBottomFlow);
	}
	
	/// <summary>
	/// Resets the shared name, the queue and dataSetEnd, and leaves listFlow as it is.
	/// </summary>
	public void Initialization() {     
        currentFlowName = FlowName.defaultName;
		flowNameQueue.Clear();
		dataSetEnd = false;
	}
	
	
	/// <summary>
	/// Re-adding moves an already listed flow to the end, so it is listed once and checked last.
	/// </summary>
	public void SetNewFlow(IPlatformFlow newFlow) {
		if(listFlow.Contains(newFlow))
			listFlow.Remove(newFlow);
		
		listFlow.Add(newFlow);
	}
	
	/// <summary>
	/// Appends dla_main_scene and keeps the caller's queue object itself as flowNameQueue.
	/// </summary>
	public void SetNewFlowQueue(Queue< FlowName > flowQueue) {
		flowQueue.Enqueue(FlowName.dla_main_scene);
		flowNameQueue = flowQueue;
	}
	
	bool IsCheckFlowName(FlowName nextFlowName) {
        if (nextFlowName == currentFlowName) {
            return true;
        }

		return false;
	}
	
	public void NextFlow(FlowName nextFlowName) {
        // The system UI camera is switched off for every request and switched back on only in the
        // popup_usage_agreement and endAllFlow branches.
        PlatformUiCamera.Instance.SystemUICameraSetActive(false, false);
        if (nextFlowName == FlowName.defaultName) {            
            // defaultName is treated as a request for optional_xml, the start of the chain.
            NextFlow(FlowName.optional_xml);
            return;
        }
		else if(nextFlowName == FlowName.popup_usage_agreement) {            
		  string country = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().country;
            if (country == "kr") {
                PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
                PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_UsageAgreementPushAllow", false);
                return;
            }
            else {
                // Outside kr, the native app push agree is set to true before the usage agreement
                // popup is shown.
                PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree(true);
                PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
                PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_UsageAgreement", false);
                return;
            }
		}
        else if (nextFlowName == FlowName.endAllFlow) {
            // Ends the chain. State is reset, then a pending goToEpisode forces that episode once,
            // or else the event popup opens; goToEpisodeId is cleared either way.
            currentFlowName = FlowName.defaultName;
            flowNameQueue.Clear();
            dataSetEnd = false;
            Debug.Log("FlowName.endAllFlow");
            PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
            if (goToEpisode) {
                goToEpisode = false;
                PritevioPlatform.EpisodeExecutor.ForcingEpisode(goToEpisodeId);
            }
            else {
                PritevioPlatform.GetTableData().GetEventDataController().OpenEventPopup();
            }
            goToEpisodeId = string.Empty;
            return;
        }
        else if (dataSetEnd) {
            // Example: PlatformDataEndFlow calls NextFlow(recommend) while the queue holds
            // pageMove and dla_main_scene, so pageMove is started instead; with an empty queue,
            // recommend runs.
            if (flowNameQueue.Count != 0) {
                nextFlowName = flowNameQueue.Dequeue();
            }
        }	
		
		// If no flow matches, nothing starts and the loop simply ends.
		foreach(IPlatformFlow flow in listFlow) {			
			flow.SetFlowControllerCurrentFlowName();

			if(IsCheckFlowName(nextFlowName)) { 
								
				flow.FlowStart();
				break;
			}
		}
	}
	
	public bool IsSession1Day() {
		// The key holds only the day of the year, so 14 February gives SESSION1DAY45; a stored
		// non-zero value means the mark was set that day.
		int val = EncryptedPlayerPrefs.GetInt("SESSION1DAY" + System.DateTime.Now.DayOfYear.ToString(), 0);
		
		if(val == 0)
			return false;
		
		return true;
	}
	
	public void SetSession1Day() {
        // Offline mode never writes the mark.
        if (!SystemGlobal.offlineMode) {
            EncryptedPlayerPrefs.SetInt("SESSION1DAY" + System.DateTime.Now.DayOfYear.ToString(), 1);
        }
	}
	
	void Update() {
	}
}
