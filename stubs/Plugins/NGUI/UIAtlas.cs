// Stand-in for NGUI's UIAtlas and its sprite entries.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	internal UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData sp in spriteList) if (sp.name == name) return sp;
		return null;
	}
}

public class UISpriteData
{
	public string name = "";
	public int width;
	public int height;
}
