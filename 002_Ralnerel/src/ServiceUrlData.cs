/// <summary>
/// URLs read from the service XML; a missing entry, notices included, stays null.
/// </summary>
public class ServiceUrlData
{
	public string term;
	public string privacy;
	public string faq;
	public string eventPopupImgUrl;
	public string[] notices;
}
