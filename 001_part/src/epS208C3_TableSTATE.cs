[System.Serializable]
public enum epS208C3_TableSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eMouseDown,
	eMouseUp,
	eMouseDrag
}
