[System.Serializable]
public enum epS208C1_Game2_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eTouchListner,
	eEnd
}
