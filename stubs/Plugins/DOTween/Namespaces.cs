// Stands in for DOTween: the files only name its namespace.
namespace DG.Tweening { public static class NamespaceMarker { } }
