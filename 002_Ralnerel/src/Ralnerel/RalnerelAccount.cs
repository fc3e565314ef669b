using UnityEngine;

namespace Ralnerel
{
    /// <summary>
    /// Value type, so copies carry their own fields. default(RalnerelAccount) has a null id and
    /// password.
    /// </summary>
    public struct RalnerelAccount
    {
        private string _id;
        private string _password;

        public RalnerelAccount(string id, string password)
        {
            _id = id;
            _password = password;
        }

        public string id
        {
            get
            {
                return _id;
            }
        }

        public string password
        {
            get
            {
                return _password;
            }
        }
    }
}
