/*
 * Loads remote XML tables at the start of the chain, on the first main landing only; later runs go
 * straight to login_check. The event XML feeds both the event controller and the lead download
 * controller. The coupon string XML for the service language is loaded next, with the English file
 * as a fallback. Each load is asynchronous and starts the next step from its completion callback,
 * and login_check follows the coupon step whether or not it succeeded.
 */
using UnityEngine;

public class OptionalXmlFlow : MonoBehaviour, IPlatformFlow {
	
	EventDataController eventDataController;
	CouponStringTableController couponStringTableController;
    LeadDownloadDataController leadDownloadDataController;
	
    public void FlowStart() {
        string eventXmlURL = ServiceUrlController.GetUrlData().eventPopupImgUrl + "ralnerel_event_popup.xml";
        if (SystemGlobal.firstMainLanding == true) {
            HTTPXMLDataLoader httpXMLDataLoader = new HTTPXMLDataLoader();
            httpXMLDataLoader.Load(this, eventXmlURL, OnEventXMLLoadComplete);
        }
        else {
            FlowEnd(FlowName.login_check);
        }
	}	
	
	void OnEventXMLLoadComplete(HTTPXMLDataLoaderResult res) {				
		if (res.complete) {
            // Event Xml Parshing
            eventDataController = null;
            eventDataController = PritevioPlatform.GetTableData().GetEventDataController();
			// The same downloaded data goes to both controllers, each parsing it with this
			// component passed in.
			eventDataController.SetEventXmlData(res.data);
			eventDataController.Parsing(this);
            
            // Lead Xml Parshing
            leadDownloadDataController = null;
            leadDownloadDataController = PritevioPlatform.GetTableData().GetLeadDownloadDataController();
            leadDownloadDataController.SetPrmotionPopupXmlData(res.data);
            leadDownloadDataController.Parsing(this);      
		} else {
			PDebug.Log("[ERROR !!!] ralnerel_event_popup.xml download fail.");
		}
  
        // Runs even when the event XML failed, so a failed event download does not stop the chain.
        LoadCouponXml();
	}
    
	private void LoadCouponXml() {
        // Example: a language of en gives coupon_string_obbevo_en.xml under the coupon CDN path.
        string cuoponFileName = "coupon_string_obbevo_" + Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language + ".xml";
        cuoponFileName = "http://cdn.example/PLATFORM/data/couponString/" + cuoponFileName;
		HTTPXMLDataLoader httpXMLDataLoader = new HTTPXMLDataLoader();
        httpXMLDataLoader.Load(this, cuoponFileName, OnCouponXmlLoadComplete);		
	}
	
	void OnCouponXmlLoadComplete(HTTPXMLDataLoaderResult res) {
		// A language file that fails to load triggers one retry with the English file.
		if (res.complete) {
            PritevioPlatform.GetTableData().GetCouponStringTableController().SetXML(res.data);
            FlowEnd(FlowName.login_check);
		} else {
            HTTPXMLDataLoader httpXMLDataLoader = new HTTPXMLDataLoader();
            httpXMLDataLoader.Load(this, "http://cdn.example/PLATFORM/data/couponString/coupon_string_obbevo_en.xml", OnCouponDefaultLangLoadComplete);
		}
	}

    void OnCouponDefaultLangLoadComplete(HTTPXMLDataLoaderResult res) {
        if (res.complete) {
            PritevioPlatform.GetTableData().GetCouponStringTableController().SetXML(res.data);
        } else {
            Debug.Log("coupon_string_obbevo_kr.xml, Load 실패");
        }
        // Reached whether or not the fallback loaded, so the chain continues either way.
        FlowEnd(FlowName.login_check);
    }
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.optional_xml;
	}		
}
