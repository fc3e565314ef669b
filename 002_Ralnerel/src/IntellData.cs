/*
 * Holds one intell entry's id, short and full titles, and five i_ text fields read from the intell
 * XML, with a parse flag guarded by checkOnce.
 */
using Dbg;
public struct IntellData {
	
	private bool	parsingSuccess;
	private bool	checkOnce;	
	public string	id;
	public string   title_short;
	public string	title_full;
	public string	i_define;					
	public string	i_job;						
	public string	i_celeb;						
	public string	i_edu;						
	public string	i_ep;						
	
	
	public IntellData(string parsingError) {
		this.id						= string.Empty;
		this.title_short			= string.Empty;
		this.title_full				= string.Empty;
		this.i_define				= string.Empty;
		this.i_job					= string.Empty;
		this.i_celeb				= string.Empty;
		this.i_edu					= string.Empty;
		this.i_ep					= string.Empty;
		this.parsingSuccess			= false;
		this.checkOnce				= true;
		
	}
	
	/// <summary>
	/// Takes effect only while checkOnce is false, as in a default-constructed value, and the first
	/// call then locks the flag.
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
