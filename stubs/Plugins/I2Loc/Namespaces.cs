// Stands in for I2 Localization: the files only name its namespace.
namespace I2.Loc { public static class NamespaceMarker { } }
