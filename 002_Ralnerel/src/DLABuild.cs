/// <summary>
/// Build, index and version string constants plus a default text-patch number.
/// </summary>
public class DLABuild
{
	public const string BUILD = "17";
	public const string BUILD_IDX = "01";
	
	public const string VERSION = "1.1.8";

	public const int DEFAULT_TEXT_PATCH_VERSION = 10;
}
