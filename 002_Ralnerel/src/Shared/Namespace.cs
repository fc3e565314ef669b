namespace Shared { }
