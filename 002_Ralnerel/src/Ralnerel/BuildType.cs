/*
 * Build-type codes as lowercase strings; all three also appear in Locale.
 */
using UnityEngine;

namespace Ralnerel
{
    public struct BuildType
    {
        public const string KR = "kr";
        public const string EN = "en";
        public const string TW = "tw";
    }
}
