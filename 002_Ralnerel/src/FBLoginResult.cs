/// <summary>
/// Login outcome holding a success flag, email and uid.
/// </summary>
public struct FBLoginResult
{
	public string	email;
	public string	uid;
	public bool		success;
}
