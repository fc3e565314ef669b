/*
 * Holds one category's id, title and two headline strings parsed from XML, plus a parse-status
 * flag. The string constructor empties every field and locks the flag at false.
 */
using Dbg;
using UnityEngine;

public struct CategoryData {

	public string	category_id;
	public string   category_title;
	public string	category_headline_objective;
	public string	category_headline_report;
	
	private bool	parsingSuccess;
	private bool	checkOnce;	// 파싱 되었었는가를 체크합니다.

	public CategoryData(string parsingError) {

		this.category_id 				= string.Empty;
		this.category_title				= string.Empty;
		this.category_headline_objective	= string.Empty;
		this.category_headline_report	= string.Empty;

		this.parsingSuccess	= false;
		this.checkOnce	= true;

	}

	/// <summary>
	/// A default-constructed value has checkOnce false, so only the first call sets parsingSuccess
	/// and later calls are ignored.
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


}
