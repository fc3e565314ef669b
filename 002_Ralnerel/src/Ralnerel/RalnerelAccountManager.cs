/*
 * Provides the default account store, which keeps only the most recently used id and password in
 * PlayerPrefs. Its virtual members are overridden by platform subclasses. GetRalnerelAccount
 * searches whatever GetRalnerelAccounts returns, and GetUDID keeps the device identifier in uuid
 * for subclasses to reuse.
 */
using UnityEngine;
using P31.JsonAPI;
using P31.JsonAPI.Response;
using P31.JsonAPI.Request;

namespace Ralnerel
{
    public class RalnerelAccountManager : PluginModule
    {
        protected string uuid;

        public RalnerelAccountManager ()
        {
        }

        public virtual void Init ()
        {
        }

        /// <summary>
        /// Overwrites the single stored pair, so only the account added last is kept.
        /// </summary>
        public virtual void AddRalnerelAccount (string id, string password)
        {
            PlayerPrefs.SetString ("recently_account", id);
            PlayerPrefs.SetString ("recently_password", password);
        }

        public virtual RalnerelAccount[] GetRalnerelAccounts ()
        {
            return null;
        }

        public virtual void ChangeRalnerelPassword (string id, string changePassword)
        {
        }

        /// <summary>
        /// Clears the stored pair whatever id is passed; the empty strings then make
        /// GetRecentlyUsedAccount report no account.
        /// </summary>
        public virtual void RemoveRalnerelAccount (string id)
        {
            PlayerPrefs.SetString ("recently_account", string.Empty);
            PlayerPrefs.SetString ("recently_password", string.Empty);
        }

        public virtual RalnerelAccount GetRecentlyUsedAccount ()
        {
            string account = PlayerPrefs.GetString ("recently_account", string.Empty);
            string password = PlayerPrefs.GetString ("recently_password", string.Empty);

            // Both values must be non-empty; otherwise the default RalnerelAccount value is
            // returned.
            if (string.IsNullOrEmpty (account) || string.IsNullOrEmpty (password)) {
                return default(RalnerelAccount);
            } else {
                return new RalnerelAccount (account, password);
            }
        }

        public virtual string GetUDID ()
        {
            uuid = SystemInfo.deviceUniqueIdentifier;
            return uuid;
        }

        public RalnerelAccount GetRalnerelAccount (string id)
        {
            // In the base class GetRalnerelAccounts returns null, so this lookup yields the
            // default value unless a subclass supplies a list.
            RalnerelAccount[] localAccounts = GetRalnerelAccounts ();

            if (localAccounts == null || localAccounts.Length == 0) {
                return default(RalnerelAccount);
            }

            foreach (RalnerelAccount account in localAccounts) {
                if (id == account.id) {
                    return account;
                }
            }
            return default(RalnerelAccount);
        }
    }
}
