/*
 * Pairs an app identifier with a flag enabling its more-apps entry.
 */
using P31RestKit;
using P31SimpleJsonForCS;

public struct MoreAppsServiceData 
{
    public string appId;
    public bool isMoreappsEnable;
}
