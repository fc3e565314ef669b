/*
 * Saves the object's starting material color in Start and then applies color_change;
 * SetChangeColor_Origin puts the saved color back.
 */
using UnityEngine;

public class ChangeMatColor_007_c1 : MonoBehaviour
{
	public GameObject vagetable;
	public Color color_change;
	private Color color_origin;
	
	void Start ()
	{
		color_origin = this.gameObject.renderer.material.color;
		SetChangeColor();
	}
	
	void Update ()
	{
	
	}
	
	void SetChangeColor()
	{
		this.gameObject.renderer.material.color = color_change;
	}
	
	void SetChangeColor_Origin()
	{
		this.gameObject.renderer.material.color = color_origin;
	}
}
