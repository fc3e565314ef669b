/*
 * Constants grouped in nested classes and read as RalnerelAppSetting.Billing.BASE64_KEY and
 * similar.
 */
using UnityEngine;

public class RalnerelAppSetting
{
    public class Billing
    {
        public const string BASE64_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    }

    public class AppIdentifier
    {
        public const string packageName = "com.syratec.dla.s3";
    }
}
