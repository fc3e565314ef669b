// Stands in for the Spine runtime and Spine.Unity: the files only name their namespaces.
namespace Spine { public static class NamespaceMarker { } }
namespace Spine.Unity { public static class NamespaceMarker { } }
