// Stands in for the Prime31 P31 JSON and REST kits: the files only name their namespaces.
namespace P31.JsonAPI { public static class NamespaceMarker { } }
namespace P31.JsonAPI.Request { public static class NamespaceMarker { } }
namespace P31.JsonAPI.Response { public static class NamespaceMarker { } }
namespace P31RestKit { public static class NamespaceMarker { } }
namespace P31SimpleJsonForCS { public static class NamespaceMarker { } }
