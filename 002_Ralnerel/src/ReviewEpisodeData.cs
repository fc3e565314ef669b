/*
 * Serializable report data for one review episode.
 */
using UnityEngine;

[System.Serializable]
public class ReviewEpisodeData : ReportBaseData {

    public string epiId;

    public string categoryName;

    public string epiTitle;

    public string epiTalkTitle;

    public string epiTalkContext;

    public string intellIndex;
    public DLAColor.PlatformColor intellColor;

    /// <summary>
    /// Fills every string so none starts null; intellIndex holds the text "0" and the color
    /// defaults to lightGreen.
    /// </summary>
    public ReviewEpisodeData()
    {
        this.epiTalkTitle = string.Empty;
        this.epiTalkContext = string.Empty;
        this.epiId = string.Empty;
        this.categoryName = string.Empty;
        this.epiTitle = string.Empty;
        this.intellIndex = "0";
        this.intellColor = DLAColor.PlatformColor.lightGreen;
    }
}
