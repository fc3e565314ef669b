// Stands in for Doozy UI: the files only name its namespaces.
namespace Doozy.Engine { }
namespace Doozy.Engine.UI { }
