[System.Serializable]
public enum enumShapeType{
	circle = 0,
	square,
	triangle
}
