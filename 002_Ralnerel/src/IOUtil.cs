/*
 * Deletes cached data under persistentDataPath/UnityCache/Shared, one whole subdirectory at a
 * time. One call removes the subdirectories that hold a file whose name matches a search string;
 * the other removes every subdirectory that lacks a review, episode or buildplayer file. Files
 * lying directly in the shared folder are never examined or removed.
 */
using UnityEngine;
using System.IO;

public class IOUtil {
    /// <summary>
    /// Set by DeleteResource and read through GetCheckDelComplete; true only if the last
    /// DeleteResource call removed at least one directory.
    /// </summary>
    private static bool checkTaskComplete = false;

    /// <summary>
    /// 특정 파일명을 가지는 리소스를 삭제함.
    /// </summary>
    /// <param name="findString"></param>
    public static void DeleteResource(string findString)
    {
        Debug.Log("delete resource : " + findString);

        checkTaskComplete = false;
        string storagePath = GetLocalStoragePath();
        if (!Directory.Exists(storagePath))
        {
            Debug.Log("Directory.Exists false");
            return;
        }
        
        string[] dirs = Directory.GetDirectories(storagePath);
        foreach (string dir in dirs)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            FileInfo[] infos = di.GetFiles();
            foreach(FileInfo info in infos)
            {
                // Case-insensitive, trimmed substring match; an empty findString matches every
                // file, so each subdirectory holding any file is deleted.
                if(info.Name.ToLower().Trim().Contains(findString.ToLower().Trim()))
                {
                    Debug.Log("delete complete");
                    checkTaskComplete = true;
                    Directory.Delete(info.DirectoryName, true);
                    // The directory and its remaining files are gone, so scanning stops and moves
                    // on to the next subdirectory.
                    break;
                }
            }
        }

    }

    /// <summary>
    /// 플랫폼 파일만을 제외한 asset bundle 리소스를 삭제함.
    /// 플랫폼 파일이란 리뷰창, 에피소드, 그리고 Base Asset Bundle임.
    /// </summary>
    public static void DeletePlatformResource() {
        Debug.Log("delete Platform resource");
        string storagePath = GetLocalStoragePath();
        if(!Directory.Exists(storagePath)) {
            Debug.Log("Directory.Exists false");
            return;
        }

        string[] dirs = Directory.GetDirectories(storagePath);
        foreach(string dir in dirs) {
            DirectoryInfo di = new DirectoryInfo(dir);
            FileInfo[] infos = di.GetFiles();
            bool isNoPlatform = false;
            foreach(FileInfo info in infos) {
                string fileName = info.Name.ToLower().Trim();
                if(fileName.Contains("review") || fileName.Contains("episode") || fileName.Contains("buildplayer")) {
                    isNoPlatform = true;
                    break;
                }
            }

            // Directories with no files at all also end up here and are deleted.
            if(isNoPlatform == false) {
                Debug.Log("delete platform res : " + di.FullName);
                di.Delete(true);
            }
        }

    }

    public static string GetLocalStoragePath() {
        return Application.persistentDataPath + "/UnityCache/Shared";
    }

    public static bool GetCheckDelComplete() {
        return checkTaskComplete;
    }
    
}
