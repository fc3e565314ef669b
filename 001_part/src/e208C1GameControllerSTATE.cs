[System.Serializable]
public enum e208C1GameControllerSTATE{
	eNothing = 0,
	eSetup,
	eGuideHand,
	eTouchListner,
	eQuestion_TouchListner,
	eEnd
}
