/*
 * Returns device environment strings for the service layer and lowercases the native values.
 * runtimePlatform is fixed once in the constructor. country and language are fetched lazily from
 * the native API facade on first read and then cached. Because a cached value is reused only while
 * it is non-empty, an empty native result is fetched again on the next read. The timezone is never
 * cached and is requested on every call.
 */
using UnityEngine;
using System;

namespace Ralnerel
{
    /// <summary>
    /// Device environment values. Reads go through RalnerelApplicationContext, so it must be
    /// initialised before these getters run.
    /// </summary>
    public class RalnerelServiceEnvironments
    {
        /// <summary>
        /// Filled by the constructor with "android" or "ios".
        /// </summary>
        private string _runtimePlatform;
        /// <summary>
        /// Cached converted language code, always non-empty once set.
        /// </summary>
        private string _language;
        /// <summary>
        /// Cached lowercased country, reused only when non-empty.
        /// </summary>
        private string _country;

        public RalnerelServiceEnvironments()
        {
            SetRuntimePlatform();
        }

        public string runtimePlatform
        {
            get
            {
                return _runtimePlatform;
            }
        }

        public string GetTimezoneName()
        {
            // Has no cache, so each call goes to the native API again.
            string a = RalnerelApplicationContext.GetConext().native.api.GetTimezoneName();
            if (string.IsNullOrEmpty(a))
            {
                // A null or empty native timezone becomes "Asia/Seoul".
                a = "Asia/Seoul";
            }
            return a;
        }

        public string country
        {
            get
            {
                if (!string.IsNullOrEmpty(_country))
                {
                    return _country;
                }
                // The value is lowercased before it is cached, so "KR" is stored and logged as
                // "kr".
                string val = RalnerelApplicationContext.GetConext().native.api.GetCountry().ToLower();
                _country = val;
                Debug.Log("Ralnerel Platform Country : " + _country);
                return _country;
            }
        }

        public string buildType
        {
            get
            {
                // Only the language code "kr" gives "kr"; every other code, such as "jp", gives
                // "en".
                string val = language;
                switch (val)
                {
                    case "kr":
                        return "kr";
                    default:
                        return "en";
                }
            }
        }

        public string language
        {
            get
            {
                if (!string.IsNullOrEmpty(_language))
                {
                    return _language;
                }
                string locale = RalnerelApplicationContext.GetConext().native.api.GetLanguage().ToLower();
                // The converter matches substrings of the lowercased locale, for example "ko-kr"
                // becomes "kr".
                string localeCode = ConvertRalnerelLocaleCode(locale);
                if (string.IsNullOrEmpty(localeCode))
                {
                    // Locales that match no rule fall back to "en", so this getter never returns
                    // empty.
                    _language = "en";
                }
                else
                {
                    _language = localeCode;
                }
                Debug.Log("Ralnerel Platform Language : " + _language);
                return _language;
            }
        }

        private void SetRuntimePlatform()
        {
            // Any platform other than Android, including the editor, is reported as "ios".
            if (Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                _runtimePlatform = "android";
            }
            else
            {
                _runtimePlatform = "ios";
            }
        }

        /// <summary>
        /// The checks run top to bottom and the first substring match wins, so order matters.
        /// "zh-tw" hits "tw" before the "zh" rule and becomes "tw", and "ja-jp" becomes "jp". No
        /// match returns an empty string.
        /// </summary>
        private string ConvertRalnerelLocaleCode(string code)
        {
            string language = string.Empty;
            if (code.Contains("en") || code.Contains("us"))
            {
                language = "en";
            }
            else if (code.Contains("kr") || code.Contains("ko"))
            {
                language = "kr";
            }
            else if (code.Contains("tw"))
            {
                language = "tw";
            }
            else if (code.Contains("jp") || code.Contains("ja"))
            {
                language = "jp";
            }
            else if (code.Contains("hk"))
            {
                language = "hk";
            }
            else if (code.Contains("cn") || code.Contains("ch") || code.Contains("zh"))
            {
                language = "cn";
            }
            else if (code.Contains("in") || code.Contains("id"))
            {
                language = "id";
            }
            else if (code.Contains("vn") || code.Contains("vi"))
            {
                language = "vn";
            }
            else if (code.Contains("my") || code.Contains("ms"))
            {
                language = "my";
            }
            else if (code.Contains("th"))
            {
                language = "th";
            }
            else if (code.Contains("ph"))
            {
                language = "ph";
            }
            else if (code.Contains("sg"))
            {
                language = "sg";
            }
            return language;
        }
    }
}
