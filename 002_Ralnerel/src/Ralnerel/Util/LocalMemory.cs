/*
 * Persists any serializable object in PlayerPrefs as Base64 of its BinaryFormatter output under a
 * caller-chosen key, and restores it by reversing those steps.
 */
using UnityEngine;

using System;

using System.Runtime.Serialization.Formatters.Binary;

using System.IO;

namespace Ralnerel.Util {
    public class LocalMemory {
        public static void Save<T>(string savePrefsKey, T saveObject) {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream();

            formatter.Serialize(memoryStream, saveObject);

            Debug.Log(System.Convert.ToBase64String(memoryStream.GetBuffer()));

            // GetBuffer may include unused trailing bytes beyond the serialized data; Load reads
            // only the object graph.
            PlayerPrefs.SetString (savePrefsKey, System.Convert.ToBase64String (memoryStream.GetBuffer ()));
        }

        public static T Load<T>(string savePrefsKey) {
            string prefsString = PlayerPrefs.GetString (savePrefsKey);

            // A missing key yields an empty string here, so Load returns default(T).
            if (string.IsNullOrEmpty (prefsString))
                return default(T);

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String (prefsString));

            return (T) formatter.Deserialize (memoryStream);
        }
    }
}
