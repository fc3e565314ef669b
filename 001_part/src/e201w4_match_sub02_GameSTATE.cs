[System.Serializable]
public enum e201w4_match_sub02_GameSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eTouchListner,
	eGuide,
	eStandLockAndAnimation,
	eImsi_StandBy,
	eEnd
}
