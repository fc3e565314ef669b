[System.Serializable]
public enum ep202C1GameSTATE{
	eNothing = 0,
	eStart,
	eQuestion,
	eTouchListner,
	eSuccessStep1
}
