[System.Serializable]
public enum ep202C1GameState{
	eStart = 0,
	eIntroGuide,
	eOnTouch,
	eOffTouch,
	eStandBy
}
