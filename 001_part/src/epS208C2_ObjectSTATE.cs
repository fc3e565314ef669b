[System.Serializable]
public enum epS208C2_ObjectSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eMouseDown,
	eMouseUp,
	eMouseDrag
}
