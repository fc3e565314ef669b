/// <summary>
/// Four ways to go to play, three of them episodes.
/// </summary>
public enum GotoPlayType
{
	CATEGORY_TAG,
	CATEGORY_EPISODE,
	INTELL_EPISOE,
	RANKTAG_EPISODE
}
