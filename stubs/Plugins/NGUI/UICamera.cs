// Stand-in for NGUI's UICamera: there is no screen, so it raises nothing itself; a run or a test sends
// a click, press or drag to the object hit with Notify, which reaches it as the same messages.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public bool useMouse = true;
	public bool useTouch = true;

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
