[System.Serializable]
public enum e202w1GameSTATE{
	eNothing = 0,
	eSetup,
	eTouchListner,
	eInputTouched,
	eEnd
}
