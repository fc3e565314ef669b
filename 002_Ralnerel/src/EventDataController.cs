/*
 * Holds event-popup XML given by SetEventXmlData and parses it into a queue of EventPopupData with
 * their platform conditions and buttons. OpenEventPopup then takes entries from the front of the
 * queue until one qualifies. Calls go in order: SetEventXmlData, Parsing, OpenEventPopup. Each
 * OpenEventPopup opens at most one popup, and ClearEventPopupData drops whatever is left.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EventDataController
{
	private string eventXmlData = string.Empty;
	private List<EventPopupData> eventPopupDataList = new List<EventPopupData>();

	public void SetEventXmlData(string xmlData)
	{
		this.eventXmlData = xmlData;
	}

	public void Parsing(MonoBehaviour mono)
	{
		// Clears first, so parsing again replaces the queue instead of appending to it.
		eventPopupDataList.Clear();

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(eventXmlData);

		foreach (XmlNode node in xmlDoc.SelectNodes("root/event_popup"))
		{
			EventPopupData data = new EventPopupData();
			data.condition = node.SelectSingleNode("condition").InnerText;
			data.expirationDate = node.SelectSingleNode("expiration_date").InnerText;
			data.imgId = node.SelectSingleNode("img_id").InnerText;
			data.imageUrl = node.SelectSingleNode("image_url").InnerText;
			data.invisiblePopupEnable = node.SelectSingleNode("invisible_popup_enable").InnerText;
			// int.Parse throws on empty or non-numeric text, which stops the whole parse.
			data.invisiblePopupDay = int.Parse(node.SelectSingleNode("invisible_popup_day").InnerText);

			foreach (XmlNode conditionNode in node.SelectNodes("platform_state_condition"))
			{
				EventPopupConditionData conditionData = new EventPopupConditionData();
				conditionData.conditionName = conditionNode.Attributes["name"].Value;
				conditionData.conditionValue = conditionNode.Attributes["value"].Value;
				data.platformStateConditionList.Add(conditionData);
			}

			XmlNodeList buttonNodes = node.SelectNodes("button");
			if (buttonNodes.Count > 0)
			{
				// Called before the loop so buttonEventBundle has an entry for each button
				// element, which the loop then fills by index.
				data.SetEventpopupButtonEvent(buttonNodes.Count);
				for (int i = 0; i < buttonNodes.Count; i++)
				{
					EventpopupButtonEvent button = data.buttonEventBundle[i];
					button.actionType = buttonNodes[i].Attributes["action_type"].Value;
					button.action = buttonNodes[i].Attributes["action"].Value;
					button.actionDetail = buttonNodes[i].Attributes["action_detail"].Value;
					button.stringId = buttonNodes[i].Attributes["string_id"].Value;
					button.buttonSizeWidth = int.Parse(buttonNodes[i].Attributes["size"].Value);
					// Uses the invariant culture, so "0.5" parses the same on devices whose
					// decimal separator is a comma.
					button.buttonPosX = float.Parse(buttonNodes[i].Attributes["pos_x"].Value, System.Globalization.CultureInfo.InvariantCulture);
					button.buttonColorStr = buttonNodes[i].Attributes["color"].Value;
				}
			}

			eventPopupDataList.Add(data);
		}
	}

	// Shows the next event popup whose date and platform conditions hold; each one is shown once.
	public void OpenEventPopup()
	{
		while (eventPopupDataList.Count > 0)
		{
			EventPopupData data = eventPopupDataList[0];
			// Removed before the checks, so an entry that fails them is discarded for good until
			// Parsing refills the queue.
			eventPopupDataList.RemoveAt(0);

			if (data.IsCheckExpirationDate(data.expirationDate) && data.IsCheckConditionValue())
			{
				PopupWebViewEvent popup = PritevioPlatform.GetPopupManager().GetPopupController().Show(ConstUIData.POPUP_NAME.POPUP_WEBVIEWEVENT, false) as PopupWebViewEvent;
				popup.ResetView(data);
				// Stops after one popup; the entries behind it wait for the next call.
				return;
			}
		}
	}

	public void ClearEventPopupData()
	{
		eventPopupDataList.Clear();
	}
}
