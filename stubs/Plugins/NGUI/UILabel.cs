// Stand-in for NGUI's UILabel: keeps its text and font size.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 16;
}
