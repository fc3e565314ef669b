/// <summary>
/// API call contract: URL, parameters, parsing, invocation and disposal.
/// </summary>
public interface IApiData
{
	void SetUrl(string url);
	void AddParameter();
	void Parsing();
	void Invoke();
	void Dispose();
}
