[System.Serializable]
public enum epS208C3_tableGame_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eTouchListner,
	eEnd
}
