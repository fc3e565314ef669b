/*
 * Switches the category screen between the card strip and the episode map, and owns the card data
 * list the strip reads. The list is built lazily from table data, with more-apps entries appended
 * in a configured order. Choosing a card either opens a more-apps page or opens the episode map
 * for that category. Closing the map shows and refreshes the strip, and may start a one-time
 * recommend action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CategoryUIController : MainView
{
    public CategoryCardController categoryCardController;
    public EpisodeMapController episodeMapController;

    private List<CategoryCardData> categoryCardDataList = new List<CategoryCardData>();

    public override void ShowView()
    {
        base.ShowView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {
        categoryCardController.RefreshView();
        episodeMapController.RefreshView();
    }

    public override void ResetView()
    {
        categoryCardController.ShowView();
        episodeMapController.CloseView();

        categoryCardController.ResetView();
    }

    public void OnClickCategory(CategoryCard _categoryCard)
    {
        OpenMapUI(_categoryCard.GetCategoryCardData());
    }

    /// <summary>
    /// More-apps cards go to their link page with one sound. Other cards play a different sound and
    /// open the map.
    /// </summary>
    public void OpenMapUI(CategoryCardData cardData)
    {
        if (cardData.isMoreApp)
        {
            RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_LETSGO);
            DLAPageSelector.instance.GotoPage(cardData.card_link, cardData.card_id);
        }
        else
        {
            RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_YEA);

            OpenMapUI(cardData.card_id);
        }
    }

    public void OpenMapUI(string _CategoryID)
    {
        categoryCardController.CloseView();
        episodeMapController.ShowView();
        episodeMapController.ResetView(_CategoryID);

        // Starts the recommend controller's episode action for the opened category.
        PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartEpiActionOfCategory(_CategoryID);
    }

    public void CloseMapUI()
    {
        MainUIManager.instance.HeaderController.NoticeBubleOpen();

        categoryCardController.ShowView();
        episodeMapController.CloseView();


        categoryCardController.RefreshView();

        MainUIManager.instance.SendGoogleLog();

        // The recommend category action runs only in the main scene, only when this is not the
        // first recommend landing, and only once, since the flag is cleared right after.
        if (PritevioPlatform.GetAppManager().IsMainScene() &&
            SystemGlobal.firstRecommendLanding == false &&
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().IsFirstLandDirectMap == true)
        {
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartCategoryAction();
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().IsFirstLandDirectMap = false;
            return;
        }
    }

    public void ScrollCategoryCard(string _CategoryID, CategoryCardController.OnCompleteCallBack callBack = null)
    {
        // Forwards the call with no delay.
        categoryCardController.ScrollCategoryCard(_CategoryID, callBack, 0f);
    }

    public List<CategoryCardData> GetCategoryCardDataList()
    {
        // The list is filled only while empty, so the first call builds and caches it. If both
        // sources give nothing, the next call tries again.
        if (categoryCardDataList.Count <= 0)
        {
            categoryCardDataList.AddRange(PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryCardDataBundle());

            if (DLAServiceClient.IsMoreAppsService("1000000005"))
            {
                MoreAppsData moreAppsData = MoreAppsDataController.GetMoreAppsData("1000000005");

                string orders = moreAppsData.moreapps_categoryCard_order;
                Debug.Log(orders);

                string[] arrOrder;

                // An order without commas is a single id. Each id becomes one card, appended after
                // the table categories.
                if (orders.Contains(","))
                {
                    arrOrder = orders.Split(',');
                }
                else
                {
                    arrOrder = new string[1];
                    arrOrder[0] = orders;
                }

                for (int i = 0; i < arrOrder.Length; ++i)
                {
                    CategoryCardData categoryCardData = new CategoryCardData();

                    MoreAppsData orderMoreAppsData = MoreAppsDataController.GetMoreAppsData(arrOrder[i]);

                    // OpenMapUI checks isMoreApp to send this card to card_link instead of the
                    // map.
                    categoryCardData.isMoreApp = true;
                    categoryCardData.card_id = orderMoreAppsData.moreapps_id;
                    categoryCardData.card_title = orderMoreAppsData.moreapps_title;
                    categoryCardData.card_headline = orderMoreAppsData.moreapps_headline;
                    categoryCardData.parsingSuccess = orderMoreAppsData.IsParsingSuccess();
                    categoryCardData.card_level = orderMoreAppsData.moreapps_level;
                    categoryCardData.card_fullTitle = orderMoreAppsData.moreapps_fulltitle;
                    categoryCardData.card_minititle = orderMoreAppsData.moreapps_minititle;
                    categoryCardData.card_age = orderMoreAppsData.moreapps_age;
                    categoryCardData.card_link = orderMoreAppsData.moreapps_link;

                    categoryCardDataList.Add(categoryCardData);
                }
            }
        }
        return categoryCardDataList;
    }

    public CategoryCardData GetCategoryCardDataByID(string id)
    {
        // Searches only the cached list, so it finds nothing before GetCategoryCardDataList has
        // filled it. When nothing matches, it returns a new default CategoryCardData instead of
        // null.
        CategoryCardData tmpCardData = new CategoryCardData();
        for (int i = 0; i < categoryCardDataList.Count; i++)
        {
            if (categoryCardDataList[i].card_id.Equals(id))
            {
                tmpCardData = categoryCardDataList[i];
                break;
            }
        }
        return tmpCardData;
    }
}
