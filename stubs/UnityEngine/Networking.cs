// Stand-in for the engine's networking types: WWW, WWWForm, AssetBundle.
using System;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public override bool keepWaiting { get { return false; } }
		public void Dispose() { }
	}
	public class WWWForm { }
	public class AssetBundle : Object { }
}
