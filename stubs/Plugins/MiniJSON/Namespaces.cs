// Stands in for MiniJSON and Facebook.MiniJSON: the files only name their namespaces.
namespace MiniJSON { public static class NamespaceMarker { } }
namespace Facebook.MiniJSON { public static class NamespaceMarker { } }
