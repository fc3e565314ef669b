/// <summary>
/// Same shape as FBLoginResult: success flag, email and uid.
/// </summary>
public struct GPLoginResult
{
	public string	email;
	public string	uid;
	public bool		success;
}
