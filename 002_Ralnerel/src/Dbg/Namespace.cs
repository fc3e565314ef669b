namespace Dbg { }
