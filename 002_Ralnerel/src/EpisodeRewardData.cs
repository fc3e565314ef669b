/// <summary>
/// Reward entry: id, range min and max, and score, all strings.
/// </summary>
public struct EpisodeRewardData
{
	public string	id;
	public string	rangeMin;
	public string	rangeMax;
	public string	score;
}
