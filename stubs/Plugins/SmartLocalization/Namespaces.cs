// Stands in for Smart Localization: the files only name its namespace.
namespace SmartLocalization { public static class NamespaceMarker { } }
