/// <summary>
/// Groups string constants for logging: login types, event names for app activation, registration,
/// credit spending, purchase and content views, and parameter keys for registration method and
/// content id.
/// </summary>
public struct FBLOGTYPE
{
    public struct LOGINTYPE
    {
        public const string FB = "FB";
        public const string GOOGLE = "GOOGLE";
        public const string MEMBER = "MEMBER";
    }
    public const string ActivatedApp = "ActivatedApp";
    public const string CompletedRegistration = "CompletedRegistration";
    public const string SpentCredits = "SpentCredits";
    public const string Purchased = "Purchased";
    public const string ViewedContent = "ViewedContent";

    public struct PARAMETER
    {
        public const string RegistrationMethod = "RegistrationMethod";
        public const string ContentID = "ContentID";
    }
}
