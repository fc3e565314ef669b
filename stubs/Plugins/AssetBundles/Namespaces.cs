// Stands in for the AssetBundles plug-in: ResourceProperty only names its namespace.
namespace AssetBundles { public static class NamespaceMarker { } }
