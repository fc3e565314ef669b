[System.Serializable]
public enum ep201W4_Match_ObjectSTATE{
	eStandBy = 0,
	eSetup,
	eStart,
	eMouseDown,
	eMouseUp,
	eMouseDrag
}
