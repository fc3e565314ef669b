/*
 * Pairs an episode identifier with its play count for ranking.
 */
using P31SimpleJsonForCS;

public struct PlayTopRankData
{
    public string episodeId;
    public int playCount;
}
