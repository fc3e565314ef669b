using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Each test starts from an empty engine with its own data folder.
	public abstract class EngineTest : IDisposable
	{
		protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		protected EngineTest()
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
			EngineLoop.Reset();
		}

		public virtual void Dispose()
		{
			EngineLoop.Reset();
			try { Directory.Delete(dataPath, true); } catch (IOException) { }
		}
	}
}
