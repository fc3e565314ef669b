/*
 * Holds one map layout's episode position markers and reward button, and returns them unchanged to
 * callers.
 */
using UnityEngine;

public class EpisodeMap : MainView
{
    public GameObject[] positionList;
    public GameObject rewardBtn;

    public GameObject[] GetEpisodePositionList()
    {
        return positionList;
    }

    public GameObject GetRewardPosition()
    {
        return rewardBtn;
    }
}
