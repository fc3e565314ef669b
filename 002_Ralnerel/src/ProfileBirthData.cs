/*
 * Holds birth date parts as strings, filled by ProfileData.TransformBirth.
 */
using Ralnerel.Util;

public class ProfileBirthData
{
		  public string year { get; set; }
		  public string month { get; set; }
		  public string day { get; set; }
}
