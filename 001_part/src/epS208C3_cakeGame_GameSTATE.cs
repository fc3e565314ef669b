[System.Serializable]
public enum epS208C3_cakeGame_GameSTATE{
	eStandBy = 0,
	eSetup,
	eCameraMove,
	eStart,
	eTouchListner,
	eEnd
}
