/*
 * Plain data for one category card: either a table category or a more-apps entry, marked by
 * isMoreApp.
 */
using UnityEngine;

public class CategoryCardData
{
    public string card_id = string.Empty;
    public string card_title = string.Empty;
    public string card_headline = string.Empty;
    public bool parsingSuccess = true;
    public string card_level = string.Empty;
    public string card_fullTitle = string.Empty;
    public string card_minititle = string.Empty;
    public string card_age = string.Empty;
    public string card_link = string.Empty;

    public bool isMoreApp = false;
}
