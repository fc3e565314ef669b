// Stands in for Coffee UIEffect: the files only name its namespace.
namespace Coffee.UIEffectInternal { public static class NamespaceMarker { } }
