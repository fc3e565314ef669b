/// <summary>
/// One lead_download entry parsed from the promotion popup XML, keyed by appId.
/// </summary>
public class LeadDownloadData
{
	public string appId;
}
