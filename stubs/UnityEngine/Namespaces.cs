// Stand-in for the engine's namespaces that the files import but use nothing from.
namespace UnityEngine.SocialPlatforms { public static class NamespaceMarker { } }
