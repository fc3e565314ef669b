// Stand-in for NGUI's UIAtlas and its sprite entries (a blank entry for a sprite whose art is absent).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	internal UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData sp in spriteList) if (sp.name == name) return sp;
		return new UISpriteData { name = name };
	}
}

public class UISpriteData
{
	public string name = "";
	public int width;
	public int height;
}
