/*
 * Forwards show and hide requests for a button, by method name through SendMessage, to the object
 * named "Plugin", which is looked up each time this component is enabled.
 */
using UnityEngine;

[System.Serializable]
public class Button_I_Controller : MonoBehaviour {

	private GameObject pluginObject;

	public virtual void OnEnable ()
	{
		pluginObject = GameObject.Find("Plugin");

	}

	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}

	public virtual void Hide_Button_I()
	{
		pluginObject.gameObject.SendMessage("Hide_Button_I");
	}

	public virtual void Show_Button_I()
	{
		pluginObject.gameObject.SendMessage("Show_Button_I");
	}

	
}
