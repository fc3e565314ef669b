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
}
