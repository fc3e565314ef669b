/*
 * Tweens this object's colour over 1 s to one of four preset colours, chosen by which message is
 * received, such as those PaintMessage sends.
 */
using UnityEngine;

public class ep239_C3_TailShaderChange : MonoBehaviour
{
	/// <summary>
	/// Needs at least four entries, in red, yellow, green and blue order.
	/// </summary>
	public Color[] changeColor;
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
	void RedChange()
	{
		iTween.ColorTo(gameObject, iTween.Hash("color", changeColor[0], "time", 1.0f, "easetype", iTween.EaseType.linear));
	}
	void YellowChange()
	{
		iTween.ColorTo(gameObject, iTween.Hash("color", changeColor[1], "time", 1.0f, "easetype", iTween.EaseType.linear));
	}
	void GreenChange()
	{
		iTween.ColorTo(gameObject, iTween.Hash("color", changeColor[2], "time", 1.0f, "easetype", iTween.EaseType.linear));
	}
	void BlueChange()
	{
		iTween.ColorTo(gameObject, iTween.Hash("color", changeColor[3], "time", 1.0f, "easetype", iTween.EaseType.linear));
	}
}
