/*
 * Moves account storage and the device id to Android Java objects created in OnInitSuccess. The
 * account methods forward to those objects, and the recently used account comes back as JSON.
 */
using UnityEngine;
using P31.JsonAPI;
using P31.JsonAPI.Response;
using P31.JsonAPI.Request;
using SimpleJSON;

namespace Ralnerel
{
	public class RalnerelAndroidAccountManager : RalnerelAccountManager
	{
		AndroidJavaObject plugin;
		AndroidJavaObject deviceInfo;

		public RalnerelAndroidAccountManager () : base ()
		{

		}

		/// <summary>
		/// Both Java objects are created only here, so the overrides below need this to have run
		/// first; until then plugin and deviceInfo are null.
		/// </summary>
		protected override void OnInitSuccess ()
		{
			this.plugin = new AndroidJavaObject ("com.lanritia.dla.accountmanager.RalnerelAccountManager");
			this.deviceInfo = new AndroidJavaObject ("com.lanritia.xhina.component.DeviceInfo");
		}

		public override string GetUDID ()
		{
			// Calls the Java side only while no id is cached; later calls reuse uuid.
			if (string.IsNullOrEmpty (uuid)) {
				uuid = this.deviceInfo.Call<string> ("getAndroidUUID");
			}

			Debug.Log ("[DEVICE UUID] " + uuid);
			return uuid;
		}

        public override void AddRalnerelAccount (string id, string password)
		{
			plugin.Call ("addRalnerelAccount", id, password);
		}

        /// <summary>
        /// Returns null, so GetRalnerelAccount never finds an account through this class.
        /// </summary>
        public override RalnerelAccount[] GetRalnerelAccounts ()
		{
			return null;
		}

		public override void ChangeRalnerelPassword (string id, string changePassword)
		{
			plugin.Call ("changeRalnerelPassword", id, changePassword);
		}

		public override void RemoveRalnerelAccount (string id)
		{
			plugin.Call ("removeRalnerelAccount", id);
		}

		public override RalnerelAccount GetRecentlyUsedAccount ()
		{
			string json = plugin.Call<string> ("getRecentlyUsedAccount");

			// An empty reply means no account; otherwise the name and password come from the
			// account_name and password fields.
			if (string.IsNullOrEmpty (json)) {
				return default(RalnerelAccount);
			} else {
				JSONNode node = JSON.Parse (json);
				string account = (string)node ["account_name"];
				string password = (string)node ["password"];
				return new RalnerelAccount (account, password);
			}
		}
	}
}
