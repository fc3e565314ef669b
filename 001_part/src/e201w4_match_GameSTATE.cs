[System.Serializable]
public enum e201w4_match_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eReStart,
	eOpen_Treasure,
	eTouchListner,
	eEnd
}
