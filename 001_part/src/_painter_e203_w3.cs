/*
 * Serializable settings holders for a line, eraser, brush and stroke toggle, each defaulting width
 * to 1; only the eraser also defaults hardness, and the brush sets spacing to 10.
 */
using UnityEngine;

[System.Serializable]
public class LineTool_e203_w3
{
	public	float		width;

	public LineTool_e203_w3()
	{
		width		= 1;
	}
}

[System.Serializable]
public class EraserTool_e203_w3
{
	public	float		width;
	public	float		hardness;

	public EraserTool_e203_w3()
	{
		width		= 1;
		hardness	= 1;
	}
}

[System.Serializable]
public class BrushTool_e203_w3
{
	public	float		width;
	public	float		hardness;
	public	float		spacing;

	public BrushTool_e203_w3()
	{
		width		= 1;
		spacing		= 10;
	}
}

[System.Serializable]
public class Stroke_e203_w3
{
	public	bool		enabled;
	public	float		width;

	public Stroke_e203_w3()
	{
		width		= 1;
	}
}
