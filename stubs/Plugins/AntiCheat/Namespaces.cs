// Stands in for CodeStage Anti-Cheat Toolkit: the files only name its namespace.
namespace CodeStage.AntiCheat.ObscuredTypes { public static class NamespaceMarker { } }
