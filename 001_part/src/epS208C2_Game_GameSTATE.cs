[System.Serializable]
public enum epS208C2_Game_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eTouchListner,
	eCream,
	eSyrup,
	eFruit,
	eEnd
}
