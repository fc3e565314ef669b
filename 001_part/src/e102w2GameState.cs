[System.Serializable]
public enum e102w2GameState{
	eStart = 0,
	reStart,
	ePlaying,
	eStandBy
}
