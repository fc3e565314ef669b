[System.Serializable]
public enum ep202C2StageSTATE{
	eNothing = 0,
	eStart,
	eOnTriggerEnter,
	eOnTriggerExit
}
