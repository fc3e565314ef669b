// Stands in for MiniJSON and Facebook.MiniJSON: the files only name their namespaces.
namespace MiniJSON { }
namespace Facebook.MiniJSON { }
