/*
 * Shows onObj when on and offObj when off, hiding the other.
 */
using UnityEngine;

public class SwitchComponent : MonoBehaviour
{
	public GameObject onObj;
	public GameObject offObj;

	public void ChangeSwitchButton(bool isOn)
	{
		onObj.SetActive(isOn);
		offObj.SetActive(!isOn);
	}
}
