[System.Serializable]
public enum ep202C2ObjectSTATE{
	eNothing = 0,
	eStart,
	eMouseDown,
	eMouseUp,
	eMouseDrag
}
