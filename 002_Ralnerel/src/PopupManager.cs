/*
 * Central access point for the four popup controllers and a per-name cache of popup prefabs loaded
 * from Resources and instantiated. The GetXByName methods share one dictionary. The first request
 * for a name loads the prefab from that method's folder, instantiates it and stores it; later
 * requests return the same instance. The dim, back and input block getters are not cached and
 * create a new instance on every call. Clear destroys every cached instance, clears all four
 * controllers and unloads assets that are no longer referenced.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : ViewController {
    private GameObject _instance;
    
    [SerializeField]
    private PopupController popupController;

    [SerializeField]
    private PageModalController pageModalController;

    [SerializeField]
    private ToastController toastController;

    [SerializeField]
    private AlertController alertController;

    /// <summary>
    /// Keyed by bare name across popups, page modals, toasts and alerts. A name already cached by
    /// one getter is returned as it is by the others, without loading from their folders.
    /// </summary>
    private Dictionary<string, GameObject> popupBundle = new Dictionary<string, GameObject>();

    #region FIELD_ACCESSOR
    public PopupController PopupController {
        get {
            return this.popupController;
        }
    }

    public PageModalController PageModalController {
        get {
            return this.pageModalController;
        }
    }

    public ToastController ToastController {
        get {
            return this.toastController;
        }
    }

    public AlertController AlertController {
        get {
            return this.alertController;
        }
    }
    #endregion

    void Start() {
    }

    public PopupController GetPopupController() {
        return this.popupController;
    }

    public PageModalController GetPageModalController() {
        return this.pageModalController;
    }

    public ToastController GetToastController() {
        return this.toastController;
    }

    public AlertController GetAlertController() {
        return this.alertController;
    }


    public void Clear() {
        // Cached instances are destroyed and forgotten, so the next request for any name loads and
        // instantiates a new one.
        foreach (KeyValuePair<string, GameObject> item in this.popupBundle) {
            Destroy(item.Value);
        }
        this.popupBundle.Clear();

        popupController.Clear();
        pageModalController.Clear();
        ToastController.Clear();
        this.alertController.Clear();

        Resources.UnloadUnusedAssets();
    }

    public GameObject GetPopupByName(string name) {
        if (this.popupBundle.ContainsKey(name) == false) {
            // The path is Prefabs/Popup/ plus the name, e.g. "Popup_SignUp" loads
            // Prefabs/Popup/Popup_SignUp.
            GameObject gObj = Resources.Load("Prefabs/Popup/" + name) as GameObject;
			if (gObj == null)
			{
				// A missing prefab is reported to the log.
				Debug.LogError ("Wrong Name or Dont have File ");
			}
            GameObject instance = Instantiate(gObj) as GameObject;
            this.popupBundle.Add(name, instance);
        }

        return this.popupBundle[name];
    }

    public GameObject GetPageModalByName(string name) {
        if (this.popupBundle.ContainsKey(name) == false) {
            GameObject gObj = Resources.Load("Prefabs/PageModal/" + name) as GameObject;
			if (gObj == null)
			{
				Debug.LogError ("Wrong Name or Dont have File ");
			}
            GameObject instance = Instantiate(gObj) as GameObject;
            this.popupBundle.Add(name, instance);
        }

        return this.popupBundle[name];
    }

    public GameObject GetToastByName(string name) {
        if (this.popupBundle.ContainsKey(name) == false) {
            GameObject gObj = Resources.Load("Prefabs/Toast/" + name) as GameObject;
			if (gObj == null)
			{
				Debug.LogError ("Wrong Name or Dont have File ");
			}
            GameObject instance = Instantiate(gObj) as GameObject;
            this.popupBundle.Add(name, instance);
        }

        return this.popupBundle[name];
    }

    public GameObject GetAlertPopupByName(string name) {
        if (this.popupBundle.ContainsKey(name) == false) {
            // The name serves only as the cache key. Every alert loads the same AlertPopup prefab,
            // so each distinct name gets its own separate copy of it.
            GameObject gObj = Resources.Load("Prefabs/Alert/AlertPopup") as GameObject;
			if (gObj == null)
			{
				Debug.LogError ("Wrong Name or Dont have File ");
			}
            GameObject instance = Instantiate(gObj) as GameObject;
            this.popupBundle.Add(name, instance);
        }

        return this.popupBundle[name];
    }

	public GameObject GetDimBlock () 
	{
		// Each call instantiates a new block that is not stored in popupBundle, so the caller owns
		// it and Clear does not destroy it.
		GameObject gObj = Resources.Load("Prefabs/DimBlock") as GameObject;
		if (gObj == null)
		{
			Debug.LogError ("Wrong Name or Dont have File ");
		}
		GameObject instance = Instantiate(gObj) as GameObject;
		return instance;
	}

    public GameObject GetBackBlock() {
        GameObject gObj = Resources.Load("Prefabs/BackBlock") as GameObject;
        if (gObj == null) {
            Debug.LogError("Wrong Name or Dont have File ");
        }
        GameObject instance = Instantiate(gObj) as GameObject;
        return instance;
    }

    public GameObject GetInputBlock()
    {
        GameObject gObj = Resources.Load("Prefabs/InputBlock") as GameObject;
        if (gObj == null)
        {
            Debug.LogError("Wrong Name or Dont have File ");
        }
        GameObject instance = Instantiate(gObj) as GameObject;
        return instance;
    }
}
