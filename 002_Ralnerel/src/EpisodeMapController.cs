/*
 * Drives the episode map screen for one category. RefreshView picks a map layout by episode count
 * and places the episode cells on it. It also sets the reward box's progress and state from play
 * history and rotation reward data. The click handlers open the learning-goal popup, run an
 * episode, or claim the category reward through an API request. That request's callbacks chain
 * into a history request and the recommend controller's reward action. The reward, star, recommend
 * and completion methods loop over the selected layout's position list, so they rely on
 * RefreshView having chosen epMap first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EpisodeMapController : MainView
{
    public UILabel categoryName;
    public UITexture bgTexture;

    public GameObject learningGoalBtn;

    public GameObject closeBtn;
    public EpisodeMapMotion mapMotion;

    [SerializeField]
    EpisodeMap[] EpisodeMapArray;
    [SerializeField]
    EpisodeCell[] EpisodeCellArray;
    public EpisodeRewardBox rewardBox;

    [SerializeField]
    EpisodeMap epMap = new EpisodeMap();

    CategoryData categoryData;
    /// <summary>
    /// Empty until ResetView supplies an id; RefreshView does nothing while it stays empty.
    /// </summary>
    string categoryID = string.Empty;
    List<SequenceEpisodeData> epArry = new List<SequenceEpisodeData>();

    /// <summary>
    /// Cell whose episode was last started, kept so the heart callback can animate from it.
    /// </summary>
    EpisodeCell playEpisode;
    /// <summary>
    /// Counts FinishRewardAction calls since ShowRewardBoxAction reset it.
    /// </summary>
    int completeEpCnt;

    public void SendGoogleLog() {
        GASendLog.CreateBuilder ()
            .SetScreenName("category")
                .SetCategoryID (categoryID)
                    .SendScreenLog ();
        // After sending, stores this method in the static PreSendLog delegate so the same screen
        // log can be sent again through it.
        GASendLog.PreSendLog = SendGoogleLog;

    }

    public override void RefreshView()
    {
        // Needs both a category id and an active hierarchy; otherwise the view is left as it was.
        if( string.IsNullOrEmpty( categoryID ) || !this.gameObject.activeInHierarchy )
        {
            return;
        }


        SendGoogleLog ();
        // bg
        categoryData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData(categoryID);
        categoryName.text = categoryData.category_title;

        // map
        epArry.Clear();
        epArry.AddRange( PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryID) );
        // Fallback if no layout matches the episode count. In that case every layout is closed and
        // the reward box keeps its previous position.
        epMap = EpisodeMapArray[ 0 ];
        int index = 0;
        for( int i = 0; i < EpisodeMapArray.Length; i++ )
        {
            // With 4 episodes only i = 2 matches, so EpisodeMapArray[2] is shown and its reward
            // marker positions the box.
            index = i + 2;
            if( index == epArry.Count )
            {
                epMap = EpisodeMapArray[ i ];
                epMap.ShowView();
                // The position must be stored here, before rewardBox.ResetView at the end, which
                // places the box from it.
                rewardBox.SetRewardBoxPosition( epMap.GetRewardPosition().transform.localPosition );
                rewardBox.OnBtnActived();
                rewardBox.HideRecommendAction();
            }
            else
            {
                EpisodeMapArray[ i ].CloseView();
            }
        }

        // episode
        // episode clear
        int epClearCnt = 0;
        for( int i = 0; i < epArry.Count; i++ )
        {
            if( PritevioPlatform.GetAccountManager().PlayHistoryController.IsEpisodeComplete( epArry[i].episode_id ) )
            {
                epClearCnt++;
            }
        }


        // Left circle shows once any episode is cleared; right circle only when all are cleared.
        if( epClearCnt != 0 )
        {
            rewardBox.ShowLeftCircle();
            if( epClearCnt == epArry.Count )
            {
                rewardBox.ShowRightCircle();
            }
            else
            {
                rewardBox.CloseRightCircle();
            }
        }
        else
        {
            rewardBox.CloseLeftCircle();
            rewardBox.CloseRightCircle();
        }
        // Progress is the cleared fraction: with 2 of 5 cleared, 0.2 * 2 = 0.4.
        rewardBox.ChangeProgress( ( 1f / epArry.Count ) * epClearCnt );

        // episode button
        int rewardCount = PritevioPlatform.AccountManager.RotationDataController.GetCategoryRotationRewardCount( PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), categoryID );
        // isPlay records that the first uncleared episode has been passed; isRecom and isLast are
        // handed to each cell.
        bool isPlay = false;
        bool isRecom = false;
        bool isLast = false;
        for( int i = 0; i < EpisodeCellArray.Length; i++ )
        {
            // A cell is shown only when the layout has a marker and the category has an episode at
            // that index.
            if( i < epMap.GetEpisodePositionList().Length && i < epArry.Count )
            {
                isRecom = true;

                // Once the category reward has been claimed, no cell gets the flag.
                if( 0 < rewardCount )
                {
                    isRecom = false;
                }
                else
                {
                    // step01. 에피소드 클리어 여부
                    if( PritevioPlatform.AccountManager.PlayHistoryController.IsEpisodeComplete( epArry[i].episode_id ) )
                    {
                        isRecom = false;
                    }
                    else
                    {
                        // step02. 관심 표시 하나만 on
                        if( isPlay == false )
                        {
                            isRecom = false;
                            isPlay = true;
                        }
                        else
                        {
                            isRecom = true;
                        }
                    }
                }




                if( i == epArry.Count - 1 )
                {
                    isLast = true;
                }
                else
                {
                    isLast = false;
                }

                EpisodeCellArray[i].ShowView();
                EpisodeCellArray[i].ResetView( epArry[i].episode_id, isRecom, isLast );
                // The world position is copied, so the cell lands on the marker whatever its
                // parent transform is.
                EpisodeCellArray[i].transform.position = epMap.GetEpisodePositionList()[i].transform.position;
            }
            else
            {
                EpisodeCellArray[i].CloseView();
            }
        }

        // Runs after the position was set above, so the box takes its closed or already-open pose
        // at the chosen layout's marker.
        rewardBox.ResetView( categoryID );
        rewardBox.HideRewardBubbleMsg();

        if( mapMotion != null )
        {
            mapMotion.StartMotion();
        }
    }

    /// <summary>
    /// Checks only activeSelf. If a parent is inactive, the id is stored but RefreshView returns
    /// early, and a later RefreshView call draws it.
    /// </summary>
    public void ResetView( string _CategoryID )
    {
        if( !this.gameObject.activeSelf )
        {
            return;
        }
        categoryID = _CategoryID;
        RefreshView();
    }

    public void OnClickReportBtn()
    {
		DLAPageSelector.instance.GotoPage (DLAPageSelector.PageType.report_theme.ToString (), "0");
    }

    public void OnClickLearningGoalBtn()
    {
        PopupLearningObjective pop = (PopupLearningObjective)PritevioPlatform.PopupManager.PageModalController.Show("Popup_LearningObjective", false);
        pop.ResetView( categoryID, string.Empty );
    }

    public void OnClickEpisodePlayBtn( EpisodeCell epCell )
    {

        // A locked cell plays the fail sound and opens the learning-goal popup on that episode
        // instead of playing it.
        if( epCell.IsLock )
        {
            RALNERELSoundPlayer.PlaySoundEff( RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK_FAIL );
            PopupLearningObjective pop = (PopupLearningObjective)PritevioPlatform.PopupManager.PageModalController.Show("Popup_LearningObjective", false);
            pop.ResetView( categoryID, epCell.GetEpisodeData().ep_id );
        }
        else
        {
            playEpisode = epCell;

			GASendLog.CreateBuilder()
					.SetEventLabel(GATYPE.EVENT.LABEL.map_play_episode)
						.SetCategoryID(categoryID)
							.SetEpisodeID( playEpisode.GetEpisodeData().ep_id )
								.SendEventLog();

            // Logs an extra event when the episode lacks paid permission.
            if( !PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID( playEpisode.GetEpisodeData().ep_id ) )
            {
                GASendLog.CreateBuilder()
                .SetEventLabel( GATYPE.EVENT.LABEL.map_play_episode_heart )
                .SetCategoryID( categoryID )
                .SetEpisodeID( playEpisode.GetEpisodeData().ep_id )
                .SendEventLog();
            }

            RALNERELSoundPlayer.PlaySoundEff( RALNERELSoundPlayer.SoundName.ON_SOUND_ACTIVE );
            // CallBackHeartAction receives the cost the executor reports.
            PritevioPlatform.EpisodeExecutor.RunEpisode( playEpisode.GetEpisodeData().ep_id, CallBackHeartAction );
        }
    }

    public void OnClickRewardBtn()
    {
        // Checks run in order. An open bubble is closed first; then a claimed reward shows the
        // after message; then a category without a reward shows a hint. Only otherwise is the
        // claim request sent.
        if( rewardBox.IsOpenBubbleMsg() )
        {
            rewardBox.HideRewardBubbleMsg();
        }
        else
        {
            if( rewardBox.IsCompleteReward() )
            {
                RALNERELSoundPlayer.PlaySoundEff( RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK_FAIL );
                rewardBox.ShowRewardBubbleMsg( PritevioPlatform.GetLocalizeManager().ReturnId( "Reward_box_after" ) );
            }
            else
            {
                if( !PritevioPlatform.AccountManager.RotationDataController.IsHaveRewardOfCategory(this.categoryID) )
                {
                    RALNERELSoundPlayer.PlaySoundEff( RALNERELSoundPlayer.SoundName.ON_SOUND_RECOMMEND );
                    rewardBox.ShowRewardBubbleMsg( PritevioPlatform.GetLocalizeManager().ReturnId( "Reward_box_t" ) );
                }
                else
                {
                    ShakeRewardBoxAction();

                    ApiRequestRotationReward RequestRotationReward = new ApiRequestRotationReward( PritevioPlatform.GetAccountManager().ProfileManager.GetCurrentSelectProfileId(), categoryID, RewardResultSuccess);
                    PritevioPlatform.PostRequest(RequestRotationReward);
                }
            }
        }
    }

    void RewardResultSuccess( ApiResultData aRd )
    {
        // On success, a history request is posted whose callback starts the recommend controller's
        // reward action, and the returned reward point is applied.
        if( aRd.Success() )
        {
            ApiRequestRotationRewardHistory RewardHistoryList = new ApiRequestRotationRewardHistory( PritevioPlatform.GetAccountManager().ProfileManager.GetCurrentSelectProfileId() , HistoryResultFunc);
            PritevioPlatform.PostRequest(RewardHistoryList);
      
            RotationRewardResultData rewardResultData = aRd as RotationRewardResultData;
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().SetRewardPoint( rewardResultData.rewardPoint );
            rewardResultData.SetPoint();
        }
        else
        {
            Debug.Log( 11 );
        }
    }

    void HistoryResultFunc( ApiResultData aRd )
    {
        if( aRd.Success() )
        {
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartRewardAction();
        }
    }

    public void ShowRewardBoxAction()
    {
        // Ignored unless the map screen is open.
        if( !MainUIManager.instance.IsOpenEpisodeMap() )
        {
            return;
        }
        // Reset so FinishRewardAction can count the cell animations started below.
        completeEpCnt = 0;
        HideRewardRecommendAction();

        // box motion
        rewardBox.ShowRewardAction();
        // Each cell up to the layout's marker count animates toward the box.
        for( int i = 0; i < epMap.GetEpisodePositionList().Length; ++i)
        {
            EpisodeCellArray[ i ].ShowRewardBoxAction( rewardBox.transform.position );
        }
    }

    public void ShakeRewardBoxAction( float shakeTime = 0.2f )
    {
        iTween.ShakeRotation(rewardBox.gameObject, iTween.Hash("amount",new Vector3(0,0,5),"time",shakeTime));
    }

    public void FinishRewardAction()
    {
        // Calls beyond the marker count are ignored, so EndRewardAction fires once per
        // ShowRewardBoxAction. With 3 markers, the third call triggers it, the fourth moves the
        // count to 4, and later calls return.
        if( completeEpCnt > epMap.GetEpisodePositionList().Length )
        {
            return;
        }

        completeEpCnt++;
        if( completeEpCnt == epMap.GetEpisodePositionList().Length )
        {
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().EndRewardAction();
        }
    }

    public void HideRewardBoxAction()
    {
        rewardBox.AlreadyOpenBox();
    }

    public void ShowRewardRecommendAction()
    {
        rewardBox.ShowRecommendAction();
    }

    public void HideRewardRecommendAction()
    {
        rewardBox.HideRecommendAction();
    }

    public void ResetStarState()
    {
        for( int i = 0; i < epMap.GetEpisodePositionList().Length; i++ )
        {
            EpisodeCellArray[ i ].CheckStarState();
        }
    }

    public void ShowEpisodeRecommendAction( string epId )
    {
        for( int i = 0; i < epMap.GetEpisodePositionList().Length; i++ )
        {
            // Only the cell matching epId starts its recommend action; the others stop theirs.
            if( EpisodeCellArray[ i ].GetEpisodeData().ep_id.Equals( epId ) )
            {
                EpisodeCellArray[ i ].StartRecommendAction();
            }
            else
            {
                EpisodeCellArray[ i ].StopRecommendAction();
            }
        }
    }

    public void HideEpisodeRecommendAction()
    {
        for( int i = 0; i < epMap.GetEpisodePositionList().Length; i++ )
        {
            EpisodeCellArray[ i ].StopRecommendAction();
        }
    }

    public void StartCompleteEpiAction()
    {
        if( MainUIManager.instance.IsOpenEpisodeMap() )
        {
            StartCoroutine( CompleteEpiActionCoroutine() );
        }
    }

    IEnumerator CompleteEpiActionCoroutine()
    {
        // Cells are handled one after another. Each updated cell turns off the recommend
        // controller's camera, plays its complete action, waits 1.2 s, then drops its origin data.
        // Three updated cells therefore take 3.6 s before the category action starts.
        for( int i = 0; i < epMap.GetEpisodePositionList().Length; i++ )
        {
            if( EpisodeCellArray[ i ].IsUpdateEpisode() )
            {
                PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().CameraSetActive( false );
                EpisodeCellArray[ i ].ShowCompleteAction();
                yield return new WaitForSeconds( 1.2f );
                PritevioPlatform.AccountManager.PlayHistoryController.RemoveOriginData( EpisodeCellArray[ i ].GetEpisodeData().ep_id );
            }
        }
        PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartEpiActionOfCategory( categoryID );
    }


    void CallBackHeartAction( int cost )
    {
        // Nothing to animate from if no episode was started from this map.
        if( playEpisode == null )
        {
            return;
        }
        PritevioPlatform.HeartActionController.UseHeartAction( playEpisode.gameObject, cost );
    }
}
