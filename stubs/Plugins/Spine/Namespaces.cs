// Stands in for the Spine runtime and Spine.Unity: the files only name their namespaces.
namespace Spine { }
namespace Spine.Unity { }
