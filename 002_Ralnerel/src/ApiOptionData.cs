/// <summary>
/// Settings for one API call: endpoint type and URL, retry limits and timeout.
/// </summary>
public class ApiOptionData
{
    public string type;
    public string url;
    public bool retry;
    public float time_out;
    public int retry_max_count;
}
