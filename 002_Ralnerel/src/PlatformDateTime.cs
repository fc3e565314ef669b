/*
 * Gives the device's local time, read fresh on each call.
 */
using System;
using UnityEngine;

public class PlatformDateTime : MonoBehaviour
{
	public DateTime GetDateTime()
	{
		return DateTime.Now;
	}
}
