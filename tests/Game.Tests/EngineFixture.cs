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

		// The program installed anew on this device and started: a new data folder that keeps only the
		// accounts the device holds, the statics as a new process has them.
		protected void Reinstall()
		{
			string accounts = File.ReadAllText(Path.Combine(Application.persistentDataPath, "device_accounts"));
			EngineLoop.Reset();
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(dataPath, "reinstalled"));
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "device_accounts"), accounts);
			SystemGlobal.firstMainLanding = SystemGlobal.firstReportLanding = SystemGlobal.firstRecommendLanding = true;
			SystemGlobal.LockRalnerelAutoLogin = false;
			Program.SetUpScenes();
		}

		public virtual void Dispose()
		{
			EngineLoop.Reset();
			try { Directory.Delete(dataPath, true); } catch (IOException) { }
		}
	}
}
