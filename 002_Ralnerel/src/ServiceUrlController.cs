/*
 * A lazily made singleton holding the service URLs that SetController parses from XML. Each call
 * builds a new ServiceUrlData and swaps it in whole, so entries missing from the new XML become
 * null instead of keeping old values.
 */
using System.Xml;

public class ServiceUrlController
{
	static ServiceUrlController instance = null;
	private ServiceUrlData urlData = new ServiceUrlData();

	public static ServiceUrlController GetServiceUrlController()
	{
		if (instance == null)
			instance = new ServiceUrlController();
		return instance;
	}

	public static ServiceUrlData GetUrlData()
	{
		return GetServiceUrlController().urlData;
	}

	public void SetController(string xmlData)
	{
		XmlDocument doc = new XmlDocument();
		// With no resolver, external references in the XML are not fetched.
		doc.XmlResolver = null;
		doc.LoadXml(xmlData);

		ServiceUrlData data = new ServiceUrlData();
		XmlNode urlNode = doc.SelectSingleNode("data/url");
		if (urlNode != null)
		{
			data.term = GetText(urlNode, "term");
			data.privacy = GetText(urlNode, "privacy");
			data.faq = GetText(urlNode, "faq");
			data.eventPopupImgUrl = GetText(urlNode, "event_popup_img_url");

			XmlNodeList noticeNodes = urlNode.SelectNodes("notices/notice");
			// notices stays null, not an empty array, when no notice nodes exist.
			if (noticeNodes.Count > 0)
			{
				data.notices = new string[noticeNodes.Count];
				for (int i = 0; i < noticeNodes.Count; i++)
					data.notices[i] = noticeNodes[i].InnerText;
			}
		}
		urlData = data;
	}

	private string GetText(XmlNode node, string name)
	{
		XmlNode child = node.SelectSingleNode(name);
		// A missing child gives null instead of throwing on InnerText.
		return child == null ? null : child.InnerText;
	}
}
