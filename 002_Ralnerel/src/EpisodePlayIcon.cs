/*
 * Shows either a play button or a heart button for one episode. ResetView stores the id, and
 * RefreshView queries free, daily and paid permission for it. Any one of these shows the play
 * button. With none, the heart button shows and its label gets the single-episode point cost from
 * the product table.
 */
using UnityEngine;

public class EpisodePlayIcon : MainView
{
    public GameObject playButton;
    public GameObject heartButton;
    public UILabel labelHeartPoint;

    string episodeID = string.Empty;

    void Start()
    {

    }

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
        bool isFree = PritevioPlatform.PurchaseManager.PermissionController.HaveFreePermissionByEpID(episodeID);
        bool isDailyFree = PritevioPlatform.PurchaseManager.PermissionController.HaveDailyPermissionByEpID(episodeID);
        bool isPay = PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID(episodeID);


        string categoryID = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( episodeID );
        CategoryCellData cData = new CategoryCellData();

        if( isFree || isDailyFree || isPay )
        {
            playButton.SetActive( true );
            heartButton.SetActive( false );
        }
        else
        {
            playButton.SetActive( false );
            heartButton.SetActive( true );
            labelHeartPoint.text = PritevioPlatform.GetTableData().GetProductDataController().GetSingleEpisodePointCost().ToString();
        }
    }

    public void ResetView( string epID )
    {
        // The id must be set before RefreshView, which reads it.
        episodeID = epID;
        RefreshView();
    }
}
