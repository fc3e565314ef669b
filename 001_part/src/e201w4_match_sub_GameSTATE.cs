[System.Serializable]
public enum e201w4_match_sub_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eTouchListner,
	eEnd
}
