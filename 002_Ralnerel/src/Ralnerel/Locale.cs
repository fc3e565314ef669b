/*
 * Lists thirteen locale codes as lowercase two-letter strings; the first three equal BuildType's
 * values, so comparisons between the two sets match on kr, en and tw.
 */
using UnityEngine;

namespace Ralnerel
{
    public struct Locale
    {
        public const string KR = "kr";
        public const string EN = "en";
        public const string TW = "tw";
        public const string JP = "jp";
        public const string HK = "hk";
        public const string CN = "cn";
        public const string IN = "in";
        public const string ID = "id";
        public const string VN = "vn";
        public const string MY = "my";
        public const string TH = "th";
        public const string PH = "ph";
        public const string SG = "sg";
    }
}
