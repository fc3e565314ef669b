/*
 * Keeps a single popup-layer object alive across scene loads. Any later copy destroys itself in
 * Awake, and the surviving object is moved onto "Global UI Layer" and shifted up 400 units.
 */
using UnityEngine;

public class GlobalPopupLayer : MonoBehaviour {

	private static GlobalPopupLayer instance = null;

	private GameObject popupLayer;

	void Awake()
	{
		if(instance != null)
		{
			DestroyImmediate(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
		
		gameObject.layer = GetGameObjectLayer();

		gameObject.transform.Translate(Vector3.up*400f);
	}

	public static int GetGameObjectLayer()
	{
		return LayerMask.NameToLayer("Global UI Layer");
	}
}
