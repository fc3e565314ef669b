/*
 * Holds the localized text of one episode: title, headline, three objectives with their intell
 * strings, the mom talk fields, five tag strings, nine indexed pt_intell strings plus
 * pt_intell_all, and no_voca and no_sentence. Like the other parsed structs, it carries a parse
 * flag that SetParsingSuccess sets only once. The string constructor empties every field and locks
 * that flag at false. Completion is not stored here; it is looked up in the account's play history
 * by ep_id.
 */
using Dbg;
using UnityEngine;

public struct EpisodeData {
	private bool	parsingSuccess;
	private bool	checkOnce;	// 파싱 되었었는가를 체크합니다.
	
	public string	ep_id;
	public string   ep_title;
	public string	ep_headline;
	public string	ep_objective1;
	public string	ep_objective1_intell;
	public string	ep_objective2;
	public string	ep_objective2_intell;
	public string	ep_objective3;
	public string	ep_objective3_intell;
	public string	mom_talk;
	public string	mom_talk_intell;
	public string   mom_talk_title;
	public string	tag_stuff;
	public string	tag_activity;
	public string	tag_game;
	public string	tag_intell;
	public string	tag_song;
	public string	pt_intell_0;
	public string	pt_intell_1;
	public string	pt_intell_2;
	public string	pt_intell_3;
	public string	pt_intell_4;
	public string	pt_intell_5;
	public string	pt_intell_6;
	public string	pt_intell_7;
	public string	pt_intell_8;
	public string	pt_intell_all;
	public string	no_voca;
	public string	no_sentence;
	
	
	public EpisodeData(string parsingError) {
		this.ep_id						= string.Empty;
		this.ep_title					= string.Empty;
		this.ep_headline					= string.Empty;
		this.ep_objective1				= string.Empty;
		this.ep_objective1_intell			= string.Empty;
		this.ep_objective2					= string.Empty;
		this.ep_objective2_intell			= string.Empty;
		this.ep_objective3					= string.Empty;
		this.ep_objective3_intell			= string.Empty;
		this.mom_talk					= string.Empty;
		this.mom_talk_intell				= string.Empty;
		this.mom_talk_title				= string.Empty;
		this.tag_stuff				= string.Empty;
		this.tag_activity				= string.Empty;
		this.tag_game					= string.Empty;
		this.tag_intell				= string.Empty;
		this.tag_song				= string.Empty;
		this.pt_intell_0					= string.Empty;
		this.pt_intell_1					= string.Empty;
		this.pt_intell_2					= string.Empty;
		this.pt_intell_3					= string.Empty;
		this.pt_intell_4					= string.Empty;
		this.pt_intell_5					= string.Empty;
		this.pt_intell_6					= string.Empty;
		this.pt_intell_7					= string.Empty;
		this.pt_intell_8					= string.Empty;
		this.pt_intell_all				= string.Empty;
		this.no_voca						= string.Empty;
		this.no_sentence					= string.Empty;
		this.parsingSuccess	= false;
		this.checkOnce	= true;
		
	}
	
	/// <summary>
	/// A default-constructed value has checkOnce false, so only the first call sets the flag, and
	/// later calls are ignored.
	/// </summary>
	public void SetParsingSuccess(bool success) {
		if (checkOnce == false) {
			parsingSuccess	= success;
			checkOnce		= true;
		}
	}
	
	public bool IsParsingSuccess() {
		return parsingSuccess;
	}
	
	/// <summary>
	/// Asks PlayHistoryController on each call, with no caching. This overload passes only ep_id,
	/// and the one below also passes profileId.
	/// </summary>
	public bool IsComplete() {
		return PritevioPlatform.GetAccountManager().PlayHistoryController.IsEpisodeComplete(ep_id);
	}
	
	public bool IsComplete(string profileId) {
		return PritevioPlatform.GetAccountManager().PlayHistoryController.IsEpisodeComplete(ep_id, profileId);
	}
	
	
	public int GetCurrentPlatformMapChapterProgress() {
	
		return 0;

	}


}
