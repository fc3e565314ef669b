[System.Serializable]
public enum ep202C1GameSTATE2{
	eNothing = 0,
	eStart,
	eQuestion,
	eTouchListner,
	eSuccessStep1
}
