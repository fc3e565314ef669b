[System.Serializable]
public enum ep202C3GameState{
	eStart = 0,
	eSetMoveTween,
	eStandBy
}
