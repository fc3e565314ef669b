using System.Text.RegularExpressions;

public class CheckAccountParameterForm
{
	public static bool IsCheckEmail(string email)
	{
		return Regex.IsMatch(email, @"^[0-9a-zA-Z._%+-]+@[0-9a-zA-Z.-]+\.[a-zA-Z]{2,}$");
	}

	// Letters, digits and symbols without spaces, of the length ConstAppInfo allows.
	public static bool IsCheckPassword(string password)
	{
		return password.Length >= ConstAppInfo.minPasswordLength && password.Length <= ConstAppInfo.maxPasswordLength
			&& Regex.IsMatch(password, @"^\S+$");
	}
}
