// Stand-in for the engine's namespaces that the files import but use nothing from (compiled into Game).
namespace UnityEngine.SocialPlatforms { }
