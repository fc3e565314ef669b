[System.Serializable]
public enum enumSelectedItems_S108_C2{
	Heart = 0,
	Star,
	Rabbit,
	Fish
}
