/*
 * Loads popup, page modal, toast and alert prefabs from Resources, keeps one instance per name,
 * and hands out the four popup controllers set in the inspector. All the Get*ByName methods share
 * popupBundle, so the first call for a name instantiates it and every later call for that name,
 * from any of these methods, returns that same instance whatever its folder. The dim, back and
 * input block methods are not cached and build a new object on each call, which the caller then
 * keeps. Clear destroys the cached instances and resets three of the controllers.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class RalnerelPopupManager : MonoBehaviour
{
	/// <summary>
	/// The properties return the same fields as the Get*Controller methods below.
	/// </summary>
	public RalnerelPopupController RalnerelPopupController
	{
		get { return ralnerelPopupController; }
	}

	public RalnerelPageModalController RalnerelPageModalController
	{
		get { return ralnerelPageModalController; }
	}

	public RalnerelToastController RalnerelToastController
	{
		get { return ralnerelToastController; }
	}

	public RalnerelAlertController RalnerelAlertController
	{
		get { return ralnerelAlertController; }
	}
	
	private GameObject _instance;
	
	[SerializeField] // 팝업 컨트롤러
	private RalnerelPopupController ralnerelPopupController;

	[SerializeField] // 페이지 모달 컨트롤러
	private RalnerelPageModalController ralnerelPageModalController;
	[SerializeField] // 토스트 컨트롤러
	private RalnerelToastController ralnerelToastController;
	[SerializeField] // 알람 팝업 컨트롤러
	private RalnerelAlertController ralnerelAlertController;
	
	/// <summary>
	/// Cache of instantiated popups by name, shared by all four prefab folders.
	/// </summary>
	private Dictionary<string, GameObject> popupBundle = new Dictionary<string, GameObject>(); 

	void Start()
	{
	}
	
	public RalnerelPopupController GetRalnerelPopupController()
	{
		return ralnerelPopupController;
	}

	public RalnerelPageModalController GetRalnerelPageModalController()
	{
		return ralnerelPageModalController;
	}

	public RalnerelToastController GetRalnerelToastController()
	{
		return ralnerelToastController;
	}

	public RalnerelAlertController GetRalnerelAlertController()
	{
		return ralnerelAlertController;
	}
		
	public void Clear() // 초기화
	{
		foreach(KeyValuePair<string, GameObject> pair in popupBundle)
		{
			Destroy(pair.Value);
		}
		
		popupBundle.Clear();
		
		ralnerelPopupController.Clear();
		ralnerelPageModalController.Clear();
		ralnerelToastController.Clear();
		
		// Runs after the instances are destroyed, so their prefabs' assets can be unloaded.
		Resources.UnloadUnusedAssets();
	}

	public GameObject GetPopupByName(string name) // 팝업 객체를 가져온다.
	{
		if (!popupBundle.ContainsKey(name))
		{
			GameObject original = Resources.Load("Prefabs/Popup/"+name) as GameObject;
			
			if(original == null)
			{
				// Only logs; Instantiate then throws on the null prefab, so the name is never
				// added to the cache.
				Debug.LogError("Wrong Name or Dont have File ");
			}
			
			GameObject popup = (GameObject)Instantiate(original);
		
			popupBundle.Add(name,popup);
		}
		
		return popupBundle[name];
	}

	public GameObject GetPageModalByName(string name) // 페이지 모달 객체를 가져온다.
	{ 
		if (!popupBundle.ContainsKey(name))
		{
			GameObject original = Resources.Load("Prefabs/PageModal/"+name) as GameObject;
			
			if(original == null)
			{
				Debug.LogError("Wrong Name or Dont have File ");
			}
					
			GameObject popup = (GameObject)Instantiate(original);
		
			popupBundle.Add(name,popup);
		}
		
		return popupBundle[name];
	}

	public GameObject GetToastByName(string name) // 알림 객체를 가져온다.
	{
		if (!popupBundle.ContainsKey(name))
		{
			GameObject original = Resources.Load("Prefabs/Toast/"+name) as GameObject;
			
			if(original == null)
			{
				Debug.LogError("Wrong Name or Dont have File ");
			}
			
			GameObject popup = (GameObject)Instantiate(original);
		
			popupBundle.Add(name,popup);
		}
		
		return popupBundle[name];
	}

	public GameObject GetAlertPopupByName(string name) // 알림 팝업 객체를 가져온다.
	{
		if (!popupBundle.ContainsKey(name))
		{
			// Every alert name instantiates the same AlertPopup prefab; the name only keys the
			// cache, so different names get separate copies.
			GameObject original = Resources.Load("Prefabs/Alert/AlertPopup") as GameObject;
			
			if(original == null)
			{
				Debug.LogError("Wrong Name or Dont have File ");
			}
			
			GameObject popup = (GameObject)Instantiate(original);
		
			popupBundle.Add(name,popup);
		}
		
		return popupBundle[name];
	}

	public GameObject GetDimBlock() // 디밍블럭
	{
		// Not cached: each call creates a new instance.
		GameObject original = Resources.Load("Prefabs/DimBlock") as GameObject;
		
		if(original == null)
		{
			Debug.LogError("Wrong Name or Dont have File ");
		}
		
		GameObject dimblock = (GameObject)Instantiate(original);

		return dimblock;
	}
	
	public GameObject GetBackBlock() // 백블럭
	{
		// Not cached; CheckDim calls this once and keeps the result.
		GameObject original = Resources.Load("Prefabs/BackBlock") as GameObject;
		
		if(original == null)
		{
			Debug.LogError("Wrong Name or Dont have File ");
		}
		
		GameObject dimblock = (GameObject)Instantiate(original);

		return dimblock;
	}
	
	public GameObject GetInputBlock() // 인력블럭
	{
		// Not cached; BlockInput calls this once and keeps the result.
		GameObject original = Resources.Load("Prefabs/InputBlock") as GameObject;
		
		if(original == null)
		{
			Debug.LogError("Wrong Name or Dont have File ");
		}
		
		GameObject dimblock = (GameObject)Instantiate(original);

		return dimblock;
	}	
}
