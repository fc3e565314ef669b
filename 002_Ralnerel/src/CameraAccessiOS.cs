/*
 * Bridges a Unity scene to native iOS image-picker functions and loads a picked image file into a
 * texture. Callers reach one component through Instance and ask native code to open the camera or
 * the photo library. They then pass the returned file path to LoadImage, whose coroutine reads the
 * file through WWW and raises getPicture with the filled texture.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralnerel;

public class CameraAccessiOS : MonoBehaviour {

    #region Plugin Method

    [DllImport("__Internal", EntryPoint = "_RequestCam")]
    private static extern string _RequestCam();

    [DllImport("__Internal", EntryPoint = "_RequestPhotoLib")]
    private static extern string _RequestPhotoLib();

    [DllImport("__Internal", EntryPoint = "_ImagePickerGetPath")]
    private static extern string _ImagePickerGetPath();

    [DllImport("__Internal", EntryPoint = "_ImagePickerGetCalllCount")]
    private static extern int _ImagePickerGetCalllCount();

    #endregion

    private Texture2D _targetTexture;

    public event PluginModule.Callback<Texture2D> getPicture;

    private Texture2D pictureTex;
    private WWW fileRequest;

    private static CameraAccessiOS instance;

    /// <summary>
    /// Reuses any CameraAccessiOS already in the scene and creates a "CameraAccessContainer"
    /// GameObject only when none is found, so repeated calls return the same component.
    /// </summary>
    public static CameraAccessiOS Instance {
        get {
            if (!instance) {
                instance = FindObjectOfType (typeof(CameraAccessiOS)) as CameraAccessiOS;

                if (!instance) {
                    instance = new GameObject ("CameraAccessContainer").AddComponent (typeof(CameraAccessiOS)) as CameraAccessiOS;
                }
            }

            return instance;
        }
    }

    public void LoadImage(string path) {
        StartCoroutine(LoadImageFromPath(path));
    }

    IEnumerator LoadImageFromPath(string path) {
        // Starts as a 1x1 placeholder, which LoadImageIntoTexture resizes to the image's real
        // size; a missing or empty file sets it to null and getPicture is not raised.
        pictureTex = new Texture2D(1, 1);

        Debug.Log("Picture Path : " + path);

        if (System.IO.File.Exists(path)) {
            // Waits for RequestPicture to finish so that fileRequest holds the file's bytes before
            // they are read.
            yield return StartCoroutine (RequestPicture (path));

            if (fileRequest.bytes.Length > 0) {
                fileRequest.LoadImageIntoTexture(pictureTex);
                getPicture(pictureTex);
            } else {
                pictureTex = null;
            }
        } else {
            pictureTex = null;
        }
    }

    IEnumerator RequestPicture(string path) {
        fileRequest = new WWW("file://" + path);
        while(!fileRequest.isDone) {
            yield return null;
        }
        Debug.Log("Req complete <GetPicture>");
    }

    public void RequestCam() {
        _RequestCam();
    }

    public void RequestPhotoLib() {
        _RequestPhotoLib();
    }

    public static string ImagePickerGetPath()
    {
        Debug.Log("ImagePickerGetPath : " + _ImagePickerGetPath());
        return _ImagePickerGetPath();
    }

    public static int ImagePickerGetCalllCount()
    {
        return _ImagePickerGetCalllCount();
    }

	static void InstallPlatform()
	{
	}

}
