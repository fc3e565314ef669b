/// <summary>
/// Describes the font bundle for the language named in language.
/// </summary>
public struct FontData
{
	public string   language;
	public string	fontVersion;		//폰트번들 버전 정보
	public string   normalFontName;		//일반 폰트 파일명
	public string   normalFontType;		//일반 폰트 타입
	public string   boldFontName;		//볼드 폰트 파일명
	public string   boldFontType;		//볼드 폰트 타입
	public string 	bundleUrl;			//폰트 번들 크로스 도메인에서 받아오는 url명
}
