/*
 * Keeps two UI camera components in static slots, one flagged global and one normal, so input on
 * both can be switched together. Each component registers itself on its first enable, and
 * SystemUICameraSetActive turns mouse and touch input of whichever slots are filled on or off
 * while recording a flag that IsNomalCameraControl reads back.
 */
using UnityEngine;

public class PlatformUiCamera : MonoBehaviour {

	/// <summary>
	/// Chooses which static slot this component fills when it is enabled.
	/// </summary>
	public bool typeGlobalValue = false;

    private bool check = false;
    private bool checkGlobal = false;
    private bool systemCamera;
    static bool  nomalCameraControl = false; 

    static PlatformUiCamera instance;
    static PlatformUiCamera instanceGlobal;

    public static PlatformUiCamera Instance
    {
        get { return instanceGlobal; }
    }

	void OnEnable () 
    {
		if(!checkGlobal && typeGlobalValue)
		{
            instanceGlobal = this;
            checkGlobal = true;
		}

		if(!check && !typeGlobalValue)
		{
            instance = this; 
            check = true;
        }
	}
	
	public void SystemUICameraSetActive(bool activeInHierarchy, bool nomalCameraControlKey)
    {
        nomalCameraControl = nomalCameraControlKey;

        if(instanceGlobal != null)
        {
            instanceGlobal.GetComponent<UICamera>().useMouse = activeInHierarchy;
            instanceGlobal.GetComponent<UICamera>().useTouch = activeInHierarchy; 
        }

        if (instance != null)
        {
            instance.GetComponent<UICamera>().useMouse = activeInHierarchy;
            instance.GetComponent<UICamera>().useTouch = activeInHierarchy;
        }
	}

	public void UICameraSetActive(bool activeInHierarchy)
	{
	}

	public bool IsCameraActiveState()
	{
		// Precondition: the global slot must be filled, since only instanceGlobal is read here.
		if(instanceGlobal.GetComponent<UICamera>().useMouse || instanceGlobal.GetComponent<UICamera>().useTouch)
		{
			return true;
		}
		return false;
	}

    public bool IsNomalCameraControl()
    {
        return nomalCameraControl;
    }
}
