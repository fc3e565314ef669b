using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;

namespace Ralnerel.Util {
	/// <summary>
	/// The pool and its files are static and shared by the whole app. Disk files are named by the
	/// key's last path segment, so "a/x.png" and "b/x.png" share one file.
	/// </summary>
	public class ImageObjectPool : ScriptableObject {
		public const string EVENT_IMAGE_DOWNLOAD_FAIL = "onImageDownloadFail";
		public const string EVENT_IMAGE_DOWNLOAD = "onImageDownloadComplete";

        /// <summary>
        /// 메모리상의 텍스쳐 정보
        /// </summary>
		private static Dictionary<string, Texture> imageTable = new Dictionary<string, Texture>();

        /// <summary>
        /// 메모리와 디바이스에 저장된 모든 캐시 이미지를 파괴함
        /// 이미지에 버저닝이 있는 경우 Clear() 함수를 활용
        /// </summary>
		public static void Clear() {
			// Clear leaves the table null. Add and Get recreate it on demand, and Clear(key)
			// returns early while it is null.
			if(imageTable == null) return;
			foreach(KeyValuePair<string, Texture> pool in imageTable) {
                // Textures are destroyed immediately, so any caller still holding one gets a
                // destroyed object.
                DestroyImmediate(pool.Value);
			    DeleteImageFromDevice (pool.Key);
            }
			imageTable.Clear();
			imageTable = null;

            Debug.Log("Release ImageObject Pool : All");
		}

        public static void Clear(string storeKey) {
            // A key held only on disk is not in the table, so its file is not deleted here.
            if(imageTable == null || string.IsNullOrEmpty(storeKey) || imageTable.ContainsKey(storeKey) == false) return;

            Texture pool = imageTable[storeKey];
            DestroyImmediate(pool);
            DeleteImageFromDevice(storeKey);

            imageTable.Remove(storeKey);

            Debug.Log("Release ImageObject Pool : " + storeKey);
        }

		public static void Add(string storeKey, Texture2D tex){
			// 이미지 풀이 초기화 되지 않았다면 초기화
			if(imageTable == null)
				imageTable = new Dictionary<string, Texture>();

			if(string.IsNullOrEmpty(storeKey)) {
				Debug.Log("Add ImageObject Pool : store key null");
				return;
			}

			// 이미지 파일을 Memory, Device 에 저장
			imageTable[storeKey] = tex;
			// EncodeToPNG needs a readable Texture2D, which is why Add takes Texture2D. Write
			// errors are only logged.
			SaveImageToDevice(storeKey, tex);

			Debug.Log("Add ImageObject Pool : " + storeKey + " / " + tex);
		}

        public static Texture Get(string storeKey){
			// 이미지 풀이 초기화 되지 않았다면 초기화
			if(imageTable == null)
				imageTable = new Dictionary<string, Texture>();

			if(string.IsNullOrEmpty(storeKey)) {
				return null;
			}

			// 이미지 파일을 Memory Pool 에 없다면 Device 에 있는 파일 로드 후 반환 
			if(imageTable.ContainsKey(storeKey))
				return imageTable[storeKey];

			// Device 에 저장된 이미지 파일을 로드하고 반환
			byte[] data = LoadImageFromDevice(storeKey);
			// A missing or empty file gives null, and nothing is cached for the key.
			if(data == null || data.Length == 0) return null;
			
			// The 200x200 size is only a start; LoadImage resizes the texture to the stored image.
			// The result is cached, so later Gets return this same object.
			Texture2D tex = new Texture2D(200, 200, TextureFormat.RGB24, false);
			tex.LoadImage(data);
			imageTable[storeKey] = tex;

			return tex;
        }

        /// <summary>
        /// 이미지를 디바이스에 기록합니다.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="tex"></param>
		private static void SaveImageToDevice(string filename, Texture2D tex) {
			byte[] bytes = tex.EncodeToPNG();
			
			SaveImageToDevice(filename, bytes);
		}
		
        /// <summary>
        /// 바이트 정보를 디바이스에 기록합니다.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="bytes"></param>
		private static void SaveImageToDevice(string filename, byte[] bytes){
			try {
				System.IO.File.WriteAllBytes(GetFileDevicePath(filename), bytes);
			} catch (Exception e) {
				Debug.LogError("SaveImageToDevice Exception : " + e.Message);
			}
		}
		
        /// <summary>
        /// 디바이스에 있는 이미지를 삭제합니다.
        /// </summary>
        /// <param name="filename"></param>
		private static void DeleteImageFromDevice(string filename){
			try {
				System.IO.File.Delete(GetFileDevicePath(filename));
			} catch (Exception e) {
				Debug.LogError("DeleteImageFromDevice Exception : " + e.Message);
			}
		}

        /// <summary>
        /// 디바이스에서 이미지 바이트정보를 불러옵니다.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static byte[] LoadImageFromDevice(string filename) {
            try {
                string path = GetFileDevicePath(filename);
                if(File.Exists(path)) {
                    byte[] data = File.ReadAllBytes(path);
                    return data;
                } else {
                    return null;
                }
            } catch(IOException ioException) {
                Debug.Log(ioException.Message);
                return null;
            } catch(System.IO.IsolatedStorage.IsolatedStorageException storageEx) {
                Debug.Log(storageEx.Message);
                return null;
            } catch(Exception ex) {
                Debug.Log(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 순수 파일 이름만 가져옴
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
		private static string GetOnlyFileName(string filename) {
			// Example: for "img/a/b.png" the last '/' is at 5, so lastIndex is 6 and length is 11
			// - 6 = 5, giving "b.png". With no '/', lastIndex is 0 and the whole name is kept.
			int lastIndex = filename.LastIndexOf('/') + 1;
			int length = filename.Length - lastIndex;
			return filename.Substring(lastIndex, length);
		}

        /// <summary>
        /// 파일의 단말기준 경로 가져옴
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetFileDevicePath(string fileName) {
            fileName = GetOnlyFileName(fileName);

            if (Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
                string dir1 = Application.persistentDataPath;
                return Path.Combine(dir1, fileName);
            } else if (Application.platform == UnityEngine.RuntimePlatform.Android) {
                string dir1 = Application.persistentDataPath;
                // On Android the file goes in the parent of persistentDataPath, for example
                // "/a/b/files" becomes "/a/b". Other non-iOS platforms use the parent of dataPath.
                dir1 = dir1.Substring(0, dir1.LastIndexOf('/'));
                return Path.Combine(dir1, fileName);
            } else {
                string dir1 = Application.dataPath;
                dir1 = dir1.Substring(0, dir1.LastIndexOf('/'));
                return Path.Combine(dir1, fileName);
            }
        }
    }
}
