[System.Serializable]
public enum eChickenState{
	eStart = 0,
	eStartMove,
	eTargetListener,
	eStandBy
}
