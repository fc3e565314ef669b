[System.Serializable]
public enum ep202C3GameManagerState{
	eStart = 0,
	eStartInvokeRepeating,
	eReStartInvokeRepeating,
	eStandBy
}
