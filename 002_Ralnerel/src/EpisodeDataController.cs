/*
 * Loads the episode table for the app's language and parses each episode element into an
 * EpisodeData keyed by ep_id. It falls back to the service's default language when no asset exists
 * for the app's language. The parsed table then serves single lookups, the count and a full copy
 * of all entries, so Parsing must run before any of these.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EpisodeDataController {

	private Dictionary<string, EpisodeData> episodeDataTable = new Dictionary<string, EpisodeData>();

	public TextAsset GetTextAsset() {
		TextAsset textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_episode_"+ Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);
		// Only a missing asset triggers the fallback. An asset that exists is used as is, however
		// many episodes it holds.
		if (textAsset == null) {
			textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_episode_"+ DLAServiceClient.GetServiceData().defaultLanguage);
		}
		return textAsset;
	}

	public void Parsing() {
		this.episodeDataTable.Clear();

		XmlDocument doc = new XmlDocument();
		// With no resolver, external DTDs or entities named in the text are not fetched while
		// loading.
		doc.XmlResolver = null;
		doc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList list = doc.SelectNodes("root/episode");

		foreach(XmlNode ele in list) {
			EpisodeData episodeData = new EpisodeData();

			// Read is called for every field even after one is missing, so the fields that are
			// present are still filled.
			episodeData.ep_id = Read(ele, "ep_id", ref episodeData);
			episodeData.ep_title = Read(ele, "ep_title", ref episodeData);
			episodeData.ep_headline = Read(ele, "ep_headline", ref episodeData);
			episodeData.ep_objective1 = Read(ele, "ep_objective1", ref episodeData);
			episodeData.ep_objective1_intell = Read(ele, "ep_objective1_intell", ref episodeData);
			episodeData.ep_objective2 = Read(ele, "ep_objective2", ref episodeData);
			episodeData.ep_objective2_intell = Read(ele, "ep_objective2_intell", ref episodeData);
			episodeData.ep_objective3 = Read(ele, "ep_objective3", ref episodeData);
			episodeData.ep_objective3_intell = Read(ele, "ep_objective3_intell", ref episodeData);
			episodeData.mom_talk = Read(ele, "mom_talk", ref episodeData);
			episodeData.mom_talk_intell = Read(ele, "mom_talk_intell", ref episodeData);
			episodeData.mom_talk_title = Read(ele, "mom_talk_title", ref episodeData);
			episodeData.tag_stuff = Read(ele, "tag_stuff", ref episodeData);
			episodeData.tag_activity = Read(ele, "tag_activity", ref episodeData);
			episodeData.tag_game = Read(ele, "tag_game", ref episodeData);
			episodeData.tag_intell = Read(ele, "tag_intell", ref episodeData);
			episodeData.tag_song = Read(ele, "tag_song", ref episodeData);
			episodeData.pt_intell_0 = Read(ele, "pt_intell_0", ref episodeData);
			episodeData.pt_intell_1 = Read(ele, "pt_intell_1", ref episodeData);
			episodeData.pt_intell_2 = Read(ele, "pt_intell_2", ref episodeData);
			episodeData.pt_intell_3 = Read(ele, "pt_intell_3", ref episodeData);
			episodeData.pt_intell_4 = Read(ele, "pt_intell_4", ref episodeData);
			episodeData.pt_intell_5 = Read(ele, "pt_intell_5", ref episodeData);
			episodeData.pt_intell_6 = Read(ele, "pt_intell_6", ref episodeData);
			episodeData.pt_intell_7 = Read(ele, "pt_intell_7", ref episodeData);
			episodeData.pt_intell_8 = Read(ele, "pt_intell_8", ref episodeData);
			episodeData.pt_intell_all = Read(ele, "pt_intell_all", ref episodeData);
			episodeData.no_voca = Read(ele, "no_voca", ref episodeData);
			episodeData.no_sentence = Read(ele, "no_sentence", ref episodeData);

			// Elements without an ep_id are dropped. Of elements sharing an ep_id, the first stays
			// in the table and later ones are only logged.
			if (ele.SelectSingleNode("ep_id") != null) {
				string key = ele.SelectSingleNode("ep_id").InnerText;
				if (this.episodeDataTable.ContainsKey(key) == true) {
					PDebug.Log("이미 가지고 있는 KEY : "+ key);
				} else {
					episodeData.SetParsingSuccess(true);
					this.episodeDataTable.Add(key, episodeData);
				}
			}
		}
	}

	/// <summary>
	/// Returns the named child's text. When the child is missing it returns null and calls
	/// SetParsingSuccess(false) on the entry.
	/// </summary>
	private string Read(XmlNode ele, string name, ref EpisodeData episodeData) {
		XmlNode node = ele.SelectSingleNode(name);
		if (node == null) {
			episodeData.SetParsingSuccess(false);
			return null;
		}
		return node.InnerText;
	}

	public EpisodeData[] GetEpisodeDataBundle() {
		// The array is sized from the current count, so CopyTo fills it exactly. The order follows
		// the dictionary's enumeration, which is not guaranteed to match file order.
		EpisodeData[] episodeData = new EpisodeData[GetEpisodeDataCount()];
		this.episodeDataTable.Values.CopyTo(episodeData, 0);
		return episodeData;
	}

	public int GetEpisodeDataCount() {
		return this.episodeDataTable.Count;
	}

	public EpisodeData GetEpisodeData(string epId) {
		// An unknown id gets an EpisodeData built with an empty string, never null.
		EpisodeData data = new EpisodeData(string.Empty);
		if (episodeDataTable.ContainsKey(epId) == true) {
			data = episodeDataTable[epId];
		}
		return data;
	}
}
