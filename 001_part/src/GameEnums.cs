/*
 * Declares serializable enums for game states, item kinds, tool choices, sample settings and axes.
 * The members take consecutive integers from 0 in declaration order. Unity serializes enum fields
 * as those integers, so reordering or inserting members changes what saved inspector values mean.
 * Many tool enums have the same five members but are separate types, so converting between them
 * needs an explicit cast.
 */
using UnityEngine;

[System.Serializable]
public enum CARD{
	/// <summary>
	/// A through D take the values 0 through 3.
	/// </summary>
	A = 0,
	B,
	C,
	D
}

[System.Serializable]
internal enum GameSTATE_208C2{
	/// <summary>
	/// Every state enum here starts with eNothing = 0, which is the value of a new field of that
	/// type before any assignment.
	/// </summary>
	eNothing = 0,
	eSetup,
	eGuide,
	eTouchListner,
	eGood,
	eBad,
	eInputTouched,
	eEnd
}

[System.Serializable]
internal enum GameSTATE_208C3_1{
	eNothing = 0,
	eSetup,
	eStartStage,
	eTouchListner,
	eEnd
}

[System.Serializable]
internal enum GameSTATE_208C3_2{
	eNothing = 0,
	eSetup,
	eStartStage,
	eTouchListner,
	eEnd
}

[System.Serializable]
internal enum GameSTATE_eps207C2{
	eNothing = 0,
	eSetup,
	eStart,
	eReady,
	eTouchListner,
	eInputTouched,
	eStageEnd,
	eEnd
}

[System.Serializable]
internal enum GameSTATE_eps207C3{
	eNothing = 0,
	eSetup,
	eStart,
	eTouchListner,
	eInputTouched,
	eEnd
}

[System.Serializable]
public enum ItemObject_216C3_Java{
	lobster = 0,
	seaweed,
	starfish,
	jellyfish,
	fugu,
	seahorse,
	box,
	can,
	glass,
	recycle,
	/// <summary>
	/// none is the last member with value 10, so a fresh field of this type defaults to lobster,
	/// not none.
	/// </summary>
	none
}

[System.Serializable]
public enum ObjectType_235C301{
	circle = 0,
	cube,
	cylinder,
	FallenCylinder
}

[System.Serializable]
public enum Samples{
	/// <summary>
	/// The integers are positions, not sample counts: Samples8 is 3 and RotatedDisc is 6.
	/// </summary>
	None = 0,
	Samples2,
	Samples4,
	Samples8,
	Samples16,
	Samples32,
	RotatedDisc
}

[System.Serializable]
public enum Tool2{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_103{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_105C3{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_109_C3{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_204{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_209{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_e106{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_e203_w3{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_ep204{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum ToolPaint_s205C2{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_231_c3{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_S102_C2{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_e203_w2{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_e203_w2_1{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_e203_w2_2{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum Tool_e203_w2_3{
	None = 0,
	Line,
	Brush,
	Eraser,
	Vector
}

[System.Serializable]
public enum downAxis{
	/// <summary>
	/// x, y and z take 0, 1 and 2, the same order as the Vector3 indexer.
	/// </summary>
	x = 0,
	y,
	z
}
