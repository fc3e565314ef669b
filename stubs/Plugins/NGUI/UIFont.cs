// Stand-in for NGUI's UIFont and BMFont: the font a label set would use, kept as state.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public Font dynamicFont;
	public Material material;
	public BMFont bmFont;
}

public class BMFont
{
	public int charSize;
	public int baseOffset;
	public int texWidth;
	public int texHeight;
	public readonly System.Collections.Generic.Dictionary<int, string> glyphs = new System.Collections.Generic.Dictionary<int, string>();
}
