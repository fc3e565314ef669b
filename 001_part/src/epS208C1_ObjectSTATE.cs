[System.Serializable]
public enum epS208C1_ObjectSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eMouseDown,
	eMouseUp,
	eMouseDrag
}
