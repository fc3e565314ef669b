// Stands in for Doozy UI: the files only name its namespaces.
namespace Doozy.Engine { public static class NamespaceMarker { } }
namespace Doozy.Engine.UI { public static class NamespaceMarker { } }
