/// <summary>
/// Pairs a chapter id with its play time, both kept as strings.
/// </summary>
public struct ChapterHistory
{
	public string	chapterId;
	public string	playTime;
}
