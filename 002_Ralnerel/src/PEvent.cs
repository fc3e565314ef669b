/*
 * Collects event names as string constants; the values mix casing styles, so code should use these
 * constants instead of retyped literals. Profile groups the profile-related names.
 */
using P31SimpleJsonForCS;

public struct PEvent
{
    public const string ON_LOGIN = "OnLogin";
    public const string ON_LOGOUT = "OnLogout";
    public const string ON_CHANGE_POINT_VALUE = "OnChangePointValue";
    public const string ON_CHANGE_SHOP_VALUE = "OnChangeShopValue";
    public const string ON_MAINSCENE_RECOMMEND_CATEGORYCARD = "ON_MainScene_Recommend_CategoryCard";
    public const string ON_MAINSCENE_POPUP_END = "ON_MAINSCENE_POPUP_END";

    /// <summary>
    /// Only groups names, accessed as PEvent.Profile.ON_PROFILE_DATA_CHANGE.
    /// </summary>
    public struct Profile
    {
        public const string ON_PROFILE_DATA_CHANGE = "OnProfileDataChange";
        public const string ON_PROFILE_SELECTED_CHANGE = "OnProfileSelectedChange";
    }
}
