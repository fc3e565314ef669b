using UnityEngine;

/// <summary>
/// Tints one of several objects to changeColor, chosen by the index sent before ActionStart.
/// </summary>
public class Ep137C1_ChangeColor : MonoBehaviour {

	public GameObject[] changeColorObject;

	public Color initColor;
	public Color changeColor;
	
	private int selectIndex;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Init()
	{
		for( int i = 0; i < changeColorObject.Length; i++)
		{
			changeColorObject[i].renderer.material.color = initColor;
		}
	}
	
	/// <summary>
	/// 사용될 인덱스가 선택될 변수
	/// </summary>
	/// <param name="index">Index.</param>
	void SetIndex(int index)
	{
		selectIndex = index;
	}
	
	/// <summary>
	/// 색이 변경되는 연출.
	/// </summary>
	void ActionStart()
	{
		// selectIndex must be set through SetIndex first and lie inside changeColorObject.
		iTween.ColorTo( changeColorObject[selectIndex], iTween.Hash("color", changeColor, "time", 1.0f , "easetype", iTween.EaseType.easeOutCubic));
	}
}
