/*
 * Holds the scene references for a sticker book screen: star objects for three chapters, gift
 * effects, open and closed gift objects, a gift box entry effect, a camera, a background and sound
 * clips. Start switches on nextScene when one is assigned and hides stickerBookPrefabs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class stickerBookController : MonoBehaviour
{
	[NonSerialized]
	private int newSticker;

	public string episodeName;

	public string chapterName;

	/// <summary>
	/// Static, so one reference is shared by every instance.
	/// </summary>
	[NonSerialized]
	private static dataManager dataMgr;

	public GameObject nextScene;

	public GameObject cutScene;

	private UnityScript.Lang.Array arrPosition;

	public GameObject[] C1Stars;

	public GameObject[] C2Stars;

	public GameObject[] C3Stars;

	public GameObject addStarEffect;

	public GameObject[] giftEffect;

	public GameObject[] giftObject;

	public int newCreateGiftBoxInt;

	public GameObject GiftBoxEnterEffect;

	public Camera targetCamera;

	public GameObject stickerBookPrefabs;

	public GameObject gift01OpenObject;

	public GameObject gift02OpenObject;

	public GameObject gift03OpenObject;

	public GameObject gift01CloseObject;

	public GameObject gift02CloseObject;

	public GameObject gift03CloseObject;

	public bool showGiftBoxEnterObject;

	public Transform stickerBookBG;

	public AudioClip getStarSE;

	public AudioClip getGiftSE;

	public AudioClip inBoxSE;

	private level2HomeManager homeManager;

	private Vector3 defaultStickerBookPosition;

	private bool isTouch;

	public stickerBookController()
	{
		newSticker = -1;
		arrPosition = new UnityScript.Lang.Array();
	}

	public virtual void Start()
	{
		// A Unity object converts to false when unassigned or destroyed, so activation is skipped
		// when nextScene is not set.
		if (nextScene)
		{
			nextScene.active = true;
		}
		// Runs unconditionally, so stickerBookPrefabs must be assigned.
		stickerBookPrefabs.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
