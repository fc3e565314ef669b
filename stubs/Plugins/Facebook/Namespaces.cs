// Stands in for the Facebook SDK: the files only name its namespace.
namespace Facebook { public static class NamespaceMarker { } }
