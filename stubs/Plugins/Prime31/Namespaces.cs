// Stands in for the Prime31 P31 JSON and REST kits: the files only name their namespaces.
namespace P31.JsonAPI { }
namespace P31.JsonAPI.Request { }
namespace P31.JsonAPI.Response { }
namespace P31RestKit { }
namespace P31SimpleJsonForCS { }
