/*
 * Lowercase platform strings; inside namespace Ralnerel this name hides
 * UnityEngine.RuntimePlatform.
 */
namespace Ralnerel
{
    public struct RuntimePlatform
    {
        public const string ANDROID = "android";
        public const string IOS = "ios";
    }
}
