/*
 * Holds the keychain access group string as a single constant.
 */
using UnityEngine;

namespace Ralnerel
{
    public struct RalnerelAccountKeychainAccessGroup
    {
        public const string ACCESS_GROUP = "TEAMID0000.com.example.account";
    }
}
