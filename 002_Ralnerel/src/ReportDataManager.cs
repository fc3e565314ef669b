/*
 * Supplies the report screens with learning totals, intelligence scores, review and bookmark
 * cards, category progress, rankings and goals for the selected profile. Each public getter first
 * asks IsSampleMode: guests, or profiles without report data, get fixed or randomly generated
 * sample data, while other profiles get data built from the platform report manager, data tables,
 * play history and PlayerPrefs. Results are cached in paired sample and real fields and rebuilt
 * only while the cache is empty or null. ClearData empties the real caches, and a profile change
 * resets the completed count and redraws the current report view. GetReportDataByDay keeps a
 * per-profile, per-day report cache that several real-mode builders read through.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;

public class ReportDataManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake; any later instance leaves it unchanged but still
	/// subscribes to profile changes.
	/// </summary>
	public static ReportDataManager instance;
	
	#region
	//---------------------------------------
	// Sample Data
	//---------------------------------------
	
	public int[] SORT_ORDER_ARRAY = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
	/// <summary>
	/// Cached count from GetCompleteChapterCount; zero means not yet computed, and
	/// RefreshReportData resets it to zero.
	/// </summary>
	private int nCompleteChapterCount;
	/// <summary>
	/// Chapters per episode, used as the divisor for episode progress, e.g. 2 completed chapters
	/// give about 0.667.
	/// </summary>
	private int CHAPTER_COUNT = 3;
	/// <summary>
	/// Maximum number of tag_stuff pieces taken from each episode when building theme tags.
	/// </summary>
	private int TAG_MAX_SIZE = 2;
	/// <summary>
	/// Nine sample values, one per intelligence, in the same order as the real exp_intell_0 to
	/// exp_intell_8 fields.
	/// </summary>
	private List<int> SAMPLE_INTELL_EXP_LIST = new List<int>(){5, 2, 7, 4, 8, 6, 3, 5, 7};
	private int SAMPLE_PLAYTIME = 40;
	private int SAMPLE_EPISODE_COUNT = 3;
	private int SAMPLE_SENTENCE_COUNT = 100000;
	
	/// <summary>
	/// Built on first request and kept; the real one stays cached until ClearData nulls it.
	/// </summary>
	private StatisAverageData sampleAvgData;
	private StatisAverageData myAvgData;
	
	/// <summary>
	/// Real intelligence values, filled once from the report manager while the list is empty.
	/// </summary>
	private List<int> intellExpList = new List<int>();
	
	private List<IntellDetailData> sampleIntellDetailList = new List<IntellDetailData>();
	private List<IntellDetailData> intellDetList = new List<IntellDetailData>();
	
	/// <summary>
	/// Sample cards use episodes 17 to 19 and sample bookmarks 20 to 22. The real bookmark list is
	/// rebuilt from PlayerPrefs and edited in place by the save and remove methods.
	/// </summary>
	private List<ReviewEpisodeData> sampleAllRevList = new List<ReviewEpisodeData>();
	private List<ReviewEpisodeData> sampleBookmarkRevList = new List<ReviewEpisodeData>();
	private List<ReviewEpisodeData> reviewDataList = new List<ReviewEpisodeData>();
	private List<ReviewEpisodeData> reviewBookMarkList = new List<ReviewEpisodeData>();
	
	/// <summary>
	/// Assigned lazily by GetThemeData in spite of its constant-style name.
	/// </summary>
	private List<ThemeData> SAMPLE_THEME_LIST = new List<ThemeData>();
	private List<ThemeData> themeDataList = new List<ThemeData>();
	
	private List<StatisResultData> sampleStatisList = new List<StatisResultData>();
	private List<StatisResultData> statisDataList = new List<StatisResultData>();
	
	private RankData sampleRankData;
	private RankData myRankData;
	#endregion
	
	/// <summary>
	/// Report data cache keyed by profile ID, then by the day span passed to GetReportDataByDay, so
	/// each profile keeps its own entries across profile switches.
	/// </summary>
	private Dictionary< string, Dictionary<int, ReportData> > reportBunldleDic = new Dictionary<string, Dictionary<int, ReportData>>();
	
	#region
	/// <summary>
	/// Registers RefreshReportData for profile changes; OnDestroy removes the same handler so a
	/// destroyed manager is no longer called back.
	/// </summary>
	void Awake()
	{
		if( instance == null )
		{
			instance = this;	
		}
		Messenger.AddListener( "OnProfileSelectedChange" , this.RefreshReportData );
	}
	
    #region
    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    void OnDestroy()
    {
        Messenger.RemoveListener( "OnProfileSelectedChange" , this.RefreshReportData );
    }
    #endregion
    
	/// <summary>
	/// Drops the real-mode caches so the next getters rebuild them from platform data. In sample
	/// mode nothing is cleared, and the sample caches, the report cache and the completed count are
	/// never cleared here.
	/// </summary>
	public void ClearData()
	{
        //-----------------------------
        // Profile Select Mode
        //-----------------------------
        if( !IsSampleMode() )
        {
            myAvgData = null;
			
			themeDataList.Clear();
			
			intellExpList.Clear();
			intellDetList.Clear();
			
			reviewDataList.Clear();
			reviewBookMarkList.Clear();
			
			myRankData = null;
			
			statisDataList.Clear();
        }
	}
	#endregion
	/// <summary>
	/// Profile-change handler: resets the completed count so it is recounted, then redraws the
	/// current report view if the UI manager exists. The list caches are left to ClearData.
	/// </summary>
	private void RefreshReportData()
	{
		this.nCompleteChapterCount = 0;

        if ( ReportUIManager.instance != null )
        {
            ReportUIManager.instance.RefreshCurrentView();
        }
	}
	#region
	/// <summary>
	/// Sample mode uses fixed totals and half the episode table rounded up as the completed count.
	/// Real mode takes time, episode and sentence totals from the seven-day report and the
	/// completed count from GetCompleteChapterCount.
	/// </summary>
	public StatisAverageData GetLearningAverageData()
	{
		//-----------------------------
		// Default Mode
		//-----------------------------
		if( IsSampleMode() )
		{
			if( sampleAvgData == null )
			{
				sampleAvgData = new StatisAverageData();
				sampleAvgData.learningTime = SAMPLE_PLAYTIME;
				sampleAvgData.learningEpisodeCount = SAMPLE_EPISODE_COUNT;
				sampleAvgData.learningSentenceCount = SAMPLE_SENTENCE_COUNT;
				sampleAvgData.learningCompleteEpisodeCount = GetSampleCompleteChapterCount();
			}
			return sampleAvgData;
		}
		//-----------------------------
		// Select Profile Mode
		//-----------------------------
		else
		{
            if( myAvgData == null )
            {
                myAvgData = new StatisAverageData();
                // Each of these calls goes through GetReportDataByDay, which returns the same
                // cached ReportData for this profile and a 7-day span unless its history count
                // changed.
                myAvgData.learningTime = GetReportDataByDay( 7 ).totalPlayTime;
                myAvgData.learningEpisodeCount = GetReportDataByDay( 7 ).totalPlayCount;
				myAvgData.learningSentenceCount = GetReportDataByDay( 7 ).totalSentenceCount;
                myAvgData.learningCompleteEpisodeCount = GetCompleteChapterCount();
            }
			return myAvgData;
		}
	}
	#endregion	
	
	#region
	/// <summary>
	/// Returns a list held by this manager, so callers share it. The real list is filled once while
	/// empty and holds exp_intell_0 to exp_intell_8 in that order.
	/// </summary>
	public List<int> GetIntellExpData()
	{
		if( IsSampleMode() ) // Sample
		{
			return SAMPLE_INTELL_EXP_LIST;
		}
		else // Real Data 
		{
			if( intellExpList.Count <= 0 )
			{
				string profileId = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId();
				IntellExpData reportData = PritevioPlatform.ReportManager.GetIntellExpData( profileId );
				intellExpList.AddRange( new int[9]
	    	    { 
					reportData.exp_intell_0 ,
					reportData.exp_intell_1 ,
					reportData.exp_intell_2 ,
					reportData.exp_intell_3 ,
					reportData.exp_intell_4 ,
					reportData.exp_intell_5 ,
					reportData.exp_intell_6 , 
					reportData.exp_intell_7 ,
					reportData.exp_intell_8
				} );
			}
			return intellExpList;
		}
	}
	
	/// <summary>
	/// Builds the detail list on first use; an empty result is rebuilt on the next call.
	/// </summary>
	public List<IntellDetailData> GetIntellDetailData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( sampleIntellDetailList.Count <= 0 )
			{
				sampleIntellDetailList = GetSampleIntellDetailData();
			}		
			return sampleIntellDetailList;
		}
		else // Real Data 
		{
			if( intellDetList.Count <= 0 )
			{
				intellDetList = GetMyIntellDetailData();
			}
			return intellDetList;
		}
	}
	
	/// <summary>
	/// One entry per row of the intelligence table, each with a random score from 0 to 1000
	/// inclusive; the rest of the build matches GetMyIntellDetailData.
	/// </summary>
	private List<IntellDetailData> GetSampleIntellDetailData()
	{
		List<IntellDetailData> list = new List<IntellDetailData>();
		
		IntellData[] intellArray = PritevioPlatform.GetTableData().GetIntellDataController().GetIntellDataBundle();
		for( int i = 0; i < intellArray.Length; i++ )
		{
			IntellDetailData detailData = new IntellDetailData();
			detailData.intellId = intellArray[i].id;
			// Each intelligence owns three consecutive colors, so row 2 takes entries 6, 7 and 8.
			detailData.intellColor[0] = DLAColor.intellColorArray[ i * 3 ];
			detailData.intellColor[1] = DLAColor.intellColorArray[ i * 3 + 1 ];
			detailData.intellColor[2] = DLAColor.intellColorArray[ i * 3 + 2 ];
			// Two-digit zero-padded row index, e.g. row 3 gives intell_03.
			detailData.icon = string.Format("intell_{0:00}" , i );

			detailData.title = intellArray[i].title_short;
			detailData.define = intellArray[i].i_define;
			detailData.score = UnityEngine.Random.Range( 0 , 1001 );

            string stringId = string.Empty;
            // Score buckets are 0-29, 30-69, 70-149 and 150-1000; a score of 85 picks the 70to149
            // message. A score outside 0-1000 leaves stringId empty.
            if ( detailData.score >= 0 )
			{
				if( detailData.score < 30 )
				{
                    stringId = "Intell_score_0to29";
				}
				else if( detailData.score < 70 )
				{
                    stringId = "Intell_score_30to69";
				}
				else if( detailData.score < 150 )
				{
                    stringId = "Intell_score_70to149";
				}
				else if( detailData.score <= 1000 )
				{
                    stringId = "intell_score_150to1000";
				}
			}
            detailData.scoreMsg = PritevioPlatform.GetLocalizeManager().ReturnId( stringId );
			
			detailData.jobs = intellArray[i].i_job;
			detailData.celebrities = intellArray[i].i_celeb;
			detailData.edu = intellArray[i].i_edu;
			
			// Episode IDs are comma separated and the loop stops at the first empty piece, so
			// E1,,E3 yields only E1 and a trailing comma adds nothing.
			string[] epiIDArray = intellArray[i].i_ep.Split( new char[]{ ',' } );
			string categoryId = string.Empty;
			CategoryData categoryData;
			for( int k = 0; k < epiIDArray.Length; k++ )
			{
				if( string.IsNullOrEmpty( epiIDArray[k] ) )
					break;
				
				IntellEpisodeData epiData = new IntellEpisodeData();
				epiData.epiId = epiIDArray[k];
				epiData.epiTitle = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( epiData.epiId ).ep_title;

				// The category name is found through the sequence table, which maps the episode to
				// its category ID.
				categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( epiData.epiId );
				categoryData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData( categoryId );
				epiData.categoryName = categoryData.category_title;
				detailData.epiList.Add( epiData );
			} 
			
			list.Add( detailData );
		}
		return list;
	}
	
	/// <summary>
	/// Same build as the sample version, except the score is this profile's value for the row
	/// index, read through GetIntellExpData.
	/// </summary>
	private List<IntellDetailData> GetMyIntellDetailData()
	{
		List<IntellDetailData> list = new List<IntellDetailData>();
		
		IntellData[] intellArray = PritevioPlatform.GetTableData().GetIntellDataController().GetIntellDataBundle();
		for( int i = 0; i < intellArray.Length; i++ )
		{
			IntellDetailData detailData = new IntellDetailData();
			detailData.intellId = intellArray[i].id;
			detailData.intellColor[0] = DLAColor.intellColorArray[ i * 3 ];
			detailData.intellColor[1] = DLAColor.intellColorArray[ i * 3 + 1 ];
			detailData.intellColor[2] = DLAColor.intellColorArray[ i * 3 + 2 ];
			detailData.icon = string.Format("intell_{0:00}" , i );

			detailData.title = intellArray[i].title_short;
			detailData.define = intellArray[i].i_define;
			// Indexes the nine-value list by table row, so table rows must line up with
			// exp_intell_0 to exp_intell_8 and number no more than nine.
			detailData.score = GetIntellExpData()[ i ];

            string stringId = string.Empty;
            if ( detailData.score >= 0 )
			{
				if( detailData.score < 30 )
				{
                    stringId = "Intell_score_0to29";
				}
				else if( detailData.score < 70 )
				{
                    stringId = "Intell_score_30to69";
				}
				else if( detailData.score < 150 )
				{
                    stringId = "Intell_score_70to149";
				}
				else if( detailData.score <= 1000 )
				{
                    stringId = "intell_score_150to1000";
				}
			}
            detailData.scoreMsg = PritevioPlatform.GetLocalizeManager().ReturnId( stringId );
			
			detailData.jobs = intellArray[i].i_job;
			detailData.celebrities = intellArray[i].i_celeb;
			detailData.edu = intellArray[i].i_edu;
			
			string[] epiIDArray = intellArray[i].i_ep.Split( new char[]{ ',' } );
			string categoryId = string.Empty;
			CategoryData categoryData;
			for( int k = 0; k < epiIDArray.Length; k++ )
			{
				if( string.IsNullOrEmpty( epiIDArray[k] ) )
					break;
				
				IntellEpisodeData epiData = new IntellEpisodeData();
				epiData.epiId = epiIDArray[k];
				epiData.epiTitle = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( epiData.epiId ).ep_title;

				categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( epiData.epiId );
				categoryData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData( categoryId );
				epiData.categoryName = categoryData.category_title;
				detailData.epiList.Add( epiData );
			}
			
			list.Add( detailData );
		}	
		return list;
	}
	#endregion
	
	#region
	/// <summary>
	/// Sample mode builds three sample cards once. Real mode returns the cached seven-day review
	/// list.
	/// </summary>
	public List<ReviewEpisodeData> GetReviewCardData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( sampleAllRevList.Count <= 0 )
			{
				sampleAllRevList = GetSampleReviewData();
			}
			return sampleAllRevList;
		}
		else // Real Data 
		{
            // Reloads the bookmark list from PlayerPrefs on every real-mode call, so bookmark
            // state is current when the cards are shown.
            GetBookMarkPlayerPrefs();
			if( reviewDataList.Count <= 0 )
			{
				reviewDataList = GetMyReviewData();
			}
			return reviewDataList;
		}
	}
	
	/// <summary>
	/// Takes three consecutive episodes from the episode table, indices 17 to 19 for all cards or
	/// 20 to 22 for bookmarks, stopping early if the table is shorter; a null table gives an empty
	/// list.
	/// </summary>
	private List<ReviewEpisodeData> GetSampleReviewData( bool isAll = true )
	{
		List<ReviewEpisodeData> list = new List<ReviewEpisodeData>();
		
		EpisodeData[] epiArray = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataBundle();
		if( epiArray == null )
			return list;
		
		int startPos = 0;
		if(isAll)
			startPos = 17;
		else
			startPos = 20;
		for( int i = 0; i < 3; i++ )
		{
			int epiIndex = startPos + i;
			if( epiIndex >= epiArray.Length )
				break;
			
			ReviewEpisodeData reviewData = new ReviewEpisodeData();
			reviewData.epiId = epiArray[ epiIndex ].ep_id;
			reviewData.epiTalkTitle = epiArray[ epiIndex ].mom_talk_title;
			reviewData.epiTalkContext = epiArray[ epiIndex ].mom_talk;
			reviewData.epiTitle = epiArray[ epiIndex ].ep_title;
			// mom_talk_intell is parsed as an intelligence index and multiplied by three to reach
			// that intelligence's first color, so 4 selects entry 12; int.Parse throws on
			// non-numeric text.
			int colorIndex = int.Parse( epiArray[ epiIndex ].mom_talk_intell );
			reviewData.intellColor = DLAColor.intellColorArray[ colorIndex * 3 ];
			reviewData.intellIndex = epiArray[ epiIndex ].mom_talk_intell;
			string categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( epiArray[ epiIndex ].ep_id );
			reviewData.categoryName = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData( categoryId).category_title;
			
			list.Add( reviewData );
		}
		return list;
	}
	
	/// <summary>
	/// One card per distinct episode in the seven-day play history, in first-played order; episodes
	/// whose table row has an empty ep_id are skipped.
	/// </summary>
	private List<ReviewEpisodeData> GetMyReviewData()
	{
		List<ReviewEpisodeData> list = new List<ReviewEpisodeData>();
		List< string > recentEpiIdList = new List< string >();
		ReportData recentReportData = GetReportDataByDay( 7 );
		for( int i = 0; i < recentReportData.playHistoryDataList.Count; i++  )
		{
			string epiId = recentReportData.playHistoryDataList[ i ].episodeId; 
			if( !recentEpiIdList.Contains( epiId ) ) 
			{
				EpisodeData epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( epiId );
				if( string.IsNullOrEmpty( epiData.ep_id ) )
				{
					continue;
				}
				
				ReviewEpisodeData reviewData = new ReviewEpisodeData();
				reviewData.epiId = epiData.ep_id;
				reviewData.epiTalkTitle = epiData.mom_talk_title;
				reviewData.epiTalkContext = epiData.mom_talk;
				reviewData.epiTitle = epiData.ep_title;
				int colorIndex = int.Parse( epiData.mom_talk_intell );
				reviewData.intellColor = DLAColor.intellColorArray[ colorIndex * 3 ];
				reviewData.intellIndex = epiData.mom_talk_intell;
				string categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( epiData.ep_id );
				reviewData.categoryName = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData( categoryId).category_title;
				
				// Recorded only after a successful lookup, so an episode missing from the table is
				// looked up again each time it reappears in the history.
				recentEpiIdList.Add( epiId );
				list.Add( reviewData );
			}
		}
		return list;
	}
	/// <summary>
	/// Counts the same distinct, known episodes as GetMyReviewData without building cards, always
	/// from the current profile's report data whatever the mode.
	/// </summary>
	public int GetReviewCardCount()
	{
		List< string > recentEpiIdList = new List< string >();
		ReportData recentReportData = GetReportDataByDay( 7 );
		for( int i = 0; i < recentReportData.playHistoryDataList.Count; i++  )
		{
			string epiId = recentReportData.playHistoryDataList[ i ].episodeId; 
			if( !recentEpiIdList.Contains( epiId ) ) 
			{
				EpisodeData epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( epiId );
				if( string.IsNullOrEmpty( epiData.ep_id ) )
				{
					continue;
				}
				
				recentEpiIdList.Add( epiId );
			}
		}
		return recentEpiIdList.Count;
	}
	
	
	/// <summary>
	/// Real mode returns the list kept by GetBookMarkPlayerPrefs and the save and remove methods,
	/// reflecting whichever of them ran last.
	/// </summary>
	public List<ReviewEpisodeData> GetReviewBookmarkData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( sampleBookmarkRevList.Count <= 0 )
			{
				sampleBookmarkRevList = GetSampleReviewData(false);
			}
			return sampleBookmarkRevList;
		}
		else // Real Data 
		{
            return reviewBookMarkList;
		}
	}
	#endregion
	
	#region
	public List<ThemeData> GetThemeData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( SAMPLE_THEME_LIST.Count <= 0 )
			{
				SAMPLE_THEME_LIST = GetSampleThemeData();
			}
			return SAMPLE_THEME_LIST;
		}
		else // Real Data 
		{
			if( themeDataList.Count <= 0 )
			{
				themeDataList = GetMyThemeData();
			}
			return themeDataList;
		}
	}
	
	/// <summary>
	/// Per category, builds episode progress with a random 0 to 3 completed chapters, tags from the
	/// first two tag_stuff pieces flagged true when any chapter is done, and a category progress
	/// message.
	/// </summary>
	private List<ThemeData> GetSampleThemeData()
	{
        SequenceEpisodeData[] episodeList;

		List<ThemeData> themeList = new List<ThemeData>();
		
		CategoryData[] categoryArray = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
		for( int i = 0; i < categoryArray.Length; i++ )
		{
			ThemeData data = new ThemeData();
			// One-based index: the first category gets 1.
			data.index = i + 1;
			data.categoryId = categoryArray[i].category_id;
			data.categorytitle = categoryArray[i].category_title;
			data.categoryHeadline = categoryArray[i].category_headline_report;
					
			int completeCount = 0;

			episodeList = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId( categoryArray[i].category_id );
			for( int j = 0; j < episodeList.Length; j++ )
			{
				EpisodeData epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( episodeList[ j ].episode_id );
				ThemeEpisodeData episodeData = new ThemeEpisodeData();
				episodeData.epiId = epiData.ep_id;
				episodeData.episodeTitle = epiData.ep_title;
				// Random.Range with int bounds excludes the maximum, so this gives 0 to
				// CHAPTER_COUNT inclusive.
				episodeData.completeChapterCount = UnityEngine.Random.Range( 0 , CHAPTER_COUNT + 1 );	
				episodeData.progressValue = (float)episodeData.completeChapterCount / (float)CHAPTER_COUNT;
				
				// An episode counts toward the category once any chapter is done, not only when
				// all are.
				if( episodeData.completeChapterCount > 0 ) 
				{
					completeCount++;
				}
				
				data.epiList.Add( episodeData );
				
				string[] stuffArray = epiData.tag_stuff.Split( new char[]{ ',' } );	
				
				// Takes at most TAG_MAX_SIZE pieces; a k past the split length is skipped and an
				// empty piece ends the loop.
				for( int k = 0; k < TAG_MAX_SIZE; k++ )
				{
					if( k < stuffArray.Length )
					{
						if( string.IsNullOrEmpty( stuffArray[ k ] ) )
							break;
						
						TagData tagData;
						tagData = new TagData();
						
						tagData.episodeId = episodeData.epiId;
						tagData.tag = stuffArray[k];
						if( episodeData.completeChapterCount > 0 ) 
						{
							data.tagDic.Add( tagData , true );
						}
						else
						{
							data.tagDic.Add( tagData , false );
						}
					}
				}//end tag stuff 
			}//end ep_Item
			
			// Fraction of episodes started, e.g. 3 of 4 gives 0.75. With no episodes the float
			// division yields NaN, which fails both tests below and reaches the last branch.
			data.prgValue = (float)completeCount / (float)data.epiList.Count;
			data.completeEpisodeCount = completeCount;
			
			string localizeTitle = string.Empty;
			// Below 0.01 reads as none, up to 0.99 as partial, above that as complete: 0.75 gives
			// Ct_progress_1to99 and 1.0 gives Ct_progress_100.
			if( data.prgValue >= 0 && data.prgValue < 0.01f )
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_0");
			}
			else if( data.prgValue <= 0.99f )
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_1to99");
			}
			else
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_100");
			}
			data.prgMsg = localizeTitle;
			
			themeList.Add( data );
		}
		return themeList;
	}
	/// <summary>
	/// Same shape as the sample theme data, but chapter counts and tag flags come from play
	/// history. Being public, it also builds fresh data without touching the cache.
	/// </summary>
	public List<ThemeData> GetMyThemeData()
	{
        SequenceEpisodeData[] episodeList;

		List<ThemeData> themeList = new List<ThemeData>();
		
		CategoryData[] categoryArray = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
		for( int i = 0; i < categoryArray.Length; i++ )
		{
			ThemeData data = new ThemeData();
			data.index = i + 1;
			data.categoryId = categoryArray[i].category_id;
			data.categorytitle = categoryArray[i].category_title;
			data.categoryHeadline = categoryArray[i].category_headline_report;

			int completeCount = 0;

			episodeList = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId( categoryArray[i].category_id );
			for( int j = 0; j < episodeList.Length; j++ )
			{
				EpisodeData epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( episodeList[ j ].episode_id );
				ThemeEpisodeData episodeData = new ThemeEpisodeData();
				episodeData.epiId = epiData.ep_id;
				episodeData.episodeTitle = epiData.ep_title;
				// Dividing by CHAPTER_COUNT assumes three chapters per episode, e.g. 1 completed
				// chapter gives about 0.333.
				episodeData.completeChapterCount = PritevioPlatform.AccountManager.PlayHistoryController.GetEpisodeChapterProgress( epiData.ep_id );
				episodeData.progressValue = (float)episodeData.completeChapterCount / (float)CHAPTER_COUNT;
				
				if( episodeData.completeChapterCount > 0 ) 
				{
					completeCount++;
				}
				
				data.epiList.Add( episodeData );
				
				// Unlike the sample data, tag flags follow full episode completion, not any
				// started chapter.
				bool isComplete = PritevioPlatform.AccountManager.PlayHistoryController.IsEpisodeComplete( epiData.ep_id );
				string[] stuffArray = epiData.tag_stuff.Split( new char[]{ ',' } );		
		        for( int k = 0; k < TAG_MAX_SIZE; k++ )
	            {
					if( k < stuffArray.Length )
					{
						if( string.IsNullOrEmpty( stuffArray[ k ] ) )
							break;
						
						TagData tagData;
						tagData = new TagData();
						
						tagData.episodeId = episodeData.epiId;
						tagData.tag = stuffArray[k];
						data.tagDic.Add( tagData , isComplete );
					}
				}//end tag stuff 
			}//end ep_Item
			
			data.prgValue = (float)completeCount / (float)data.epiList.Count;
			data.completeEpisodeCount = completeCount;
			
			string localizeTitle = string.Empty;
			if( data.prgValue >= 0 && data.prgValue < 0.01f )
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_0");
			}
			else if( data.prgValue <= 0.99f )
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_1to99");
			}
			else
			{
                localizeTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Ct_progress_100");
			}
			data.prgMsg = localizeTitle;
			
			themeList.Add( data );
		}
		return themeList;
	}
	#endregion
	
	
	#region 
	/// <summary>
	/// Returns three entries in fixed order, play time, episodes played and sentences, each with
	/// seven daily values and eight weekly values.
	/// </summary>
	public List<StatisResultData> GetStatisData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( sampleStatisList.Count <= 0 )
			{
				sampleStatisList = GetSampleStatisData();
			}
			return sampleStatisList;
		}
		else // Real Data 
		{
			if( statisDataList.Count <= 0 )
			{
				statisDataList = GetMyStatisData();
			}
			return statisDataList;
		}
	}
	
	private List<StatisResultData> GetSampleStatisData()
	{	
		List<StatisResultData> statisDataList = new List<StatisResultData>();
		
		//-----------------------------------
		// Play Time
		//-----------------------------------
		StatisResultData playTimeData = new StatisResultData();
		// playRate compares the total to 60 and is capped at 1, so 40 gives about 0.667.
		playTimeData.playCount = SAMPLE_PLAYTIME;
		if( SAMPLE_PLAYTIME < 60 )
		{
			playTimeData.playRate = (float)SAMPLE_PLAYTIME / 60.0f;
		}
		else
		{
			playTimeData.playRate = 1.0f;
		}
		
		// Seven daily values oldest first and eight weekly values, the same layout the real
		// builder produces.
		playTimeData.dayAverageArray.AddRange( new int[]{ 10 , 2 , 4 , 8 , 25 , 12 , 20 } );
		playTimeData.weekAverageArray.AddRange( new int[]{ 30 , 40 , 30 , 35 , 30  , 0 , 40 , 30 } );
		statisDataList.Add( playTimeData );
		
		//-----------------------------------
		// Play Episode
		//-----------------------------------
		StatisResultData playEpData = new StatisResultData();
		playEpData.playCount = SAMPLE_EPISODE_COUNT;
		playEpData.dayAverageArray.AddRange( new int[]{ 1 , 5 , 3 , 7 , 4  , 1 , 0 } );
		playEpData.weekAverageArray.AddRange( new int[]{ 30 , 40 , 30 , 35 , 30  , 0 , 40 , 30 } );
		statisDataList.Add( playEpData );
		
		//-----------------------------------
		// Play Sentence
		//-----------------------------------
		StatisResultData playSenData = new StatisResultData();
		playSenData.playCount = SAMPLE_SENTENCE_COUNT;
		playSenData.dayAverageArray.AddRange( new int[]{ 30 , 40 , 50 , 40 , 35  , 20 , 15 } );
		playSenData.weekAverageArray.AddRange( new int[]{ 1000 , 1000 , 1000 , 1500 , 2500  , 4000 , 2500 , 2000 } );
		statisDataList.Add( playSenData );
		
		return statisDataList;
	}
	
	/// <summary>
	/// Builds the same three entries from real data: totals from the seven-day report, daily
	/// buckets from its play history and weekly values from the weekly report list.
	/// </summary>
	private List<StatisResultData> GetMyStatisData()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		
		List<StatisResultData> statisDataList = new List<StatisResultData>();
		
		
		//-----------------------------------
		// Day Average PlayTime
		//-----------------------------------
		StatisResultData playTimeData = new StatisResultData();
		playTimeData.playCount = GetReportDataByDay( 7 ).totalPlayTime;
		if( GetReportDataByDay( 7 ).totalPlayTime < 60 )
		{
			playTimeData.playRate = (float)GetReportDataByDay( 7 ).totalPlayTime / 60f;
		}
		else
		{
			playTimeData.playRate = 1.0f;
		}
		// Seven day buckets, index 6 for today back to index 0 for six days ago.
		List<int> recentPlayTime = new List<int>(){ 0 , 0 , 0 , 0 , 0 , 0 , 0 };
		ReportData data = GetReportDataByDay( 7 ); 
		List<PlayHistoryData> list =  data.playHistoryDataList;
		DateTime tCurDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		for( int j = 0; j < list.Count; j++ )
		{
			// DateTime.Parse reads endDatetime with the current culture and throws on text it
			// cannot parse.
			DateTime jDate = DateTime.Parse( list[ j ].endDatetime );
			TimeSpan span =  tCurDate - jDate;
			int nDay = span.Days;
			// span.Days truncates, so 2 days 5 hours gives 2 and index 4. Seven or more days ago,
			// or an end time more than a day ahead, falls outside 0 to 6 and is skipped.
			int index = recentPlayTime.Count - 1 - nDay;
			if( index < 0 || index > recentPlayTime.Count -1 )
			{
				continue;	
			}
			// int.Parse throws if totalPlayTime is not an integer.
			recentPlayTime[ index ] = recentPlayTime[ index ] + int.Parse( list[ j ].totalPlayTime );
		}
		playTimeData.dayAverageArray.AddRange( recentPlayTime );
	    
		// Entries 7 down to 0 are read, so the list needs at least eight and its order is reversed
		// into weekAverageArray.
		List<ReportWeekData> weekData = PritevioPlatform.ReportManager.GetReportWeekDataList( profileId );
		for( int k = 7; k >=0; k-- )
		{
			playTimeData.weekAverageArray.Add( weekData[ k ].totalPlayTime );
		}
        statisDataList.Add( playTimeData );
		
	    //-----------------------------------
			// Day Average PlayEp
		//-----------------------------------
		StatisResultData playEpData = new StatisResultData();
		playEpData.playCount = GetReportDataByDay( 7 ).totalPlayCount;
		List<int> recentPlayEpisode = new List<int>(){ 0 , 0 , 0 , 0 , 0 , 0 , 0 };
		for( int m = 0; m < list.Count; m++ )
		{
			//-----------------------------------
			// Calculate Index
			//-----------------------------------
			DateTime mDate = DateTime.Parse( list[ m ].endDatetime );
			TimeSpan span =  tCurDate - mDate;
			int nDay = System.Convert.ToInt32( span.Days );
			int index = recentPlayEpisode.Count - 1 - nDay;
			if( index < 0 || index > recentPlayEpisode.Count -1 )
			{
				continue;	
			}
	        // Every history entry counts as one play, so replaying an episode on the same day adds
	        // again.
	        recentPlayEpisode[ index ] = recentPlayEpisode[ index ] + 1;
		}
		playEpData.dayAverageArray.AddRange( recentPlayEpisode );
		for( int k = 7; k >=0; k-- )
		{
			playEpData.weekAverageArray.Add( weekData[ k ].totalPlayCount  );
		}
		statisDataList.Add( playEpData );
		
		//-----------------------------------
		// Day Average PlaySentence
		//-----------------------------------
		StatisResultData playSenData = new StatisResultData();
		playSenData.playCount = GetReportDataByDay( 7 ).totalSentenceCount;
		List<int> recentSentenceCount = new List<int>(){ 0 , 0 , 0 , 0 , 0 , 0 , 0 };
		
		// Episodes whose sentences are already counted; each episode contributes its sentences
		// once across the whole week.
		List<string> okEpList = new List<string>();
		for( int n = 0; n < list.Count; n++ )
		{
			//-----------------------------------
			// Calculate Index
			//-----------------------------------
			DateTime nDate = DateTime.Parse( list[ n ].endDatetime );
			// Convert.ToInt32 rounds TotalDays to the nearest whole day, ties to even, instead of
			// truncating, so 2.6 days maps to 3 and index 3, unlike the two loops above.
			int nDay = System.Convert.ToInt32((tCurDate - nDate).TotalDays);
			// The duplicate check comes before the range check and an episode is marked only once
			// counted, so an out-of-range first entry does not stop a later in-range entry from
			// counting.
			if( okEpList.Contains( list[ n ].episodeId ) )
			{
				continue;
			}
			int index = recentSentenceCount.Count - 1 - nDay;
			if( index < 0 || index > recentSentenceCount.Count - 1 )
			{
				continue;	
			}
			//-----------------------------------
			// Loop Episode
			//-----------------------------------
	    	EpisodeData epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( list[ n ].episodeId );
			int epiSentenceCount = 0;
			// A no_sentence value that fails to parse leaves epiSentenceCount at 0 and adds
			// nothing.
			int.TryParse( epiData.no_sentence , out epiSentenceCount );
			recentSentenceCount[ index ] = recentSentenceCount[ index ] + epiSentenceCount;
			okEpList.Add( list[ n ].episodeId );
		}
		playSenData.dayAverageArray.AddRange( recentSentenceCount );
		
		for( int d = 7; d >= 0; d-- )
		{
			playSenData.weekAverageArray.Add( weekData[d].totalSentenceCount );
		}
		statisDataList.Add( playSenData );
		
		
		return statisDataList;
	}
	#endregion
	
	#region
	public RankData GetRankData()
	{
		if( IsSampleMode() ) // Sample
		{
			if( sampleRankData == null )
			{
				sampleRankData = GetSampleRankData();
			}
			return sampleRankData;
		}
		else // Real Data 
		{
			if( myRankData == null )
			{
				myRankData = GetMyRankData();
			}
			return myRankData;
		}
	}
	
	/// <summary>
	/// Exposes the sample rank dictionaries, building sample rank data on demand whatever the mode.
	/// </summary>
	public Dictionary<string,int> GetSampleLocalDic()
	{
		if( sampleRankData == null )
		{
			sampleRankData = GetSampleRankData();
		}
		return sampleRankData.localEpDic;
	}
    public Dictionary<string, int> GetSampleGlobalDic()
	{
        if (sampleRankData == null)
		{
			sampleRankData = GetSampleRankData();
		}
        return sampleRankData.globalEpDic;
	}
	
	/// <summary>
	/// Uses the first 24 episodes in three groups of eight, kids 0-7, local 8-15 and global 16-23,
	/// each with a random change from -3 to 3; fewer than 24 episodes or a repeated ID makes
	/// indexing or Add throw.
	/// </summary>
	private RankData GetSampleRankData()
	{
		RankData rankData = new RankData();
		
		EpisodeData[] epiArray = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataBundle();
		int startPos = 0;
		Dictionary<string , int> kidsList = new Dictionary<string , int>();
		for( int i = 0; i < 8; i++ )
		{
			kidsList.Add( epiArray[ i + startPos ].ep_id , UnityEngine.Random.Range(-3,4) );
		}
		rankData.kidsEpDic = kidsList;
		
		startPos = 8;
		Dictionary<string , int> localList = new Dictionary<string , int>();
		for( int i = 0; i < 8; i++ )
		{
			localList.Add( epiArray[ i + startPos ].ep_id , UnityEngine.Random.Range(-3,4) );
		}
		rankData.localEpDic = localList;
		
		startPos = 16;
		Dictionary<string , int> globalList = new Dictionary<string , int>();
		for( int i = 0; i < 8; i++ )
		{
			globalList.Add( epiArray[ i + startPos ].ep_id , UnityEngine.Random.Range(-3,4) );
		}
        rankData.globalEpDic = globalList;
        
		// Picks a random episode from index 1 to the last for the sample tags; index 0 is never
		// chosen.
		EpisodeData tagSampleEpisodeData = epiArray[ UnityEngine.Random.Range( 1 , epiArray.Length ) ];
		// Each tag column is split on commas and read up to its first empty piece; each tag goes
		// into allTagList and its type's own list.
		string[] stuffArray = tagSampleEpisodeData.tag_stuff.Split( new char[]{ ',' } );	
		for( int i = 0; i < stuffArray.Length; i++ )
		{
			if( string.IsNullOrEmpty( stuffArray[ i ] ) )
				break;

			TagData tagData;
			tagData = new TagData();
			
			tagData.episodeId = tagSampleEpisodeData.ep_id;
			tagData.tag = stuffArray[ i ];
			tagData.tagType = TagType.stuff;
			
			rankData.allTagList.Add( tagData );
			rankData.stuffTagList.Add( tagData );
		}
		
		
		string[] gameArray = tagSampleEpisodeData.tag_game.Split( new char[]{ ',' } );	
		for( int i = 0; i < gameArray.Length; i++ )
	    {
			if( string.IsNullOrEmpty( gameArray[ i ] ) )
				break;

			TagData tagData;
			tagData = new TagData();
			
			tagData.episodeId = tagSampleEpisodeData.ep_id;
			tagData.tag = gameArray[ i ];
			tagData.tagType = TagType.game;
			
			rankData.allTagList.Add( tagData );
			rankData.gameTagList.Add( tagData );
		}	
	
		string[] activArray = tagSampleEpisodeData.tag_activity.Split( new char[]{ ',' } );	
		for( int i = 0; i < activArray.Length; i++ )
		{
			if( string.IsNullOrEmpty( activArray[ i ] ) )
				break;

			TagData tagData;
			tagData = new TagData();
			
			tagData.episodeId = tagSampleEpisodeData.ep_id;
			tagData.tag = activArray[ i ];
			tagData.tagType = TagType.activity;
			
			rankData.allTagList.Add( tagData );
			rankData.activityTagList.Add( tagData );
		}
		
		return rankData;
	}
	
	/// <summary>
	/// Builds three top-rank lists, for this profile, for the service country and for GLOBAL, drops
	/// entries whose episode is not in the table, and turns each into rank changes with type 0, 1
	/// and 2.
	/// </summary>
	private RankData GetMyRankData()
	{
		RankData rankData = new RankData();
        string tProfileID = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId();

		List<PlayTopRankData> kidsRankList = PritevioPlatform.ReportManager.GetTopRankData( tProfileID );
		List<PlayTopRankData> tempKidsRankList = new List<PlayTopRankData>();
		for( int i = 0; i < kidsRankList.Count; i++ )
		{
			if( !PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( kidsRankList[ i ].episodeId ).ep_id.Equals( string.Empty ) )
			{
				tempKidsRankList.Add( kidsRankList[ i ] );
			}
		}
		
		rankData.kidsEpDic = GetRankingPlayerPrefsData( tempKidsRankList , 0 );
		
        string tCountry = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().country;
		
		List<PlayTopRankData> localRankList = PritevioPlatform.ReportManager.GetTopRankData( tCountry );
		List<PlayTopRankData> tempLocalRankList = new List<PlayTopRankData>();
		for( int i = 0; i < localRankList.Count; i++ )
		{
			if( !PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( localRankList[ i ].episodeId ).ep_id.Equals( string.Empty ) )
			{
				tempLocalRankList.Add( localRankList[ i ] );
			}
		}
		
		rankData.localEpDic = GetRankingPlayerPrefsData( tempLocalRankList , 1);
		
		List<PlayTopRankData> globalRankList = PritevioPlatform.ReportManager.GetTopRankData( "GLOBAL" );
		List<PlayTopRankData> tempGlobalRankList = new List<PlayTopRankData>();
		for( int i = 0; i < globalRankList.Count; i++ )
		{
			if( !PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( globalRankList[ i ].episodeId ).ep_id.Equals( string.Empty ) )
			{
				tempGlobalRankList.Add( globalRankList[ i ] );
			}
		}
		
		rankData.globalEpDic = GetRankingPlayerPrefsData( tempGlobalRankList , 2);
		
        // Tag lists are taken as the report manager returns them for this profile.
        RankingTagData rankingTag = PritevioPlatform.ReportManager.GetRankingTagData( tProfileID );
		
		rankData.allTagList = rankingTag.allTagList;
		rankData.stuffTagList = rankingTag.stuffTagList;
		rankData.gameTagList = rankingTag.gameTagList;
		rankData.activityTagList = rankingTag.activityTagList;

		return rankData;
	}
	
	#endregion
	
	#region
	/// <summary>
	/// Sample mode checks the sample bookmark cards by exact ID. Real mode tests whether the stored
	/// comma-joined ID string contains epID as text.
	/// </summary>
	public bool GetIsBookMark( string epID )
	{
		if( IsSampleMode() ) // Sample
		{
			List<ReviewEpisodeData> list =  GetReviewBookmarkData();
			for( int i = 0; i < list.Count; i++ )
			{
				if( list[i].epiId.Equals( epID ) )
				{
					return true;
				}
			}
			return false;
		}
		else // Real Data 
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Review_Bookmark";
			if( PlayerPrefs.GetString(playerPrefsKey).Contains( epID ) )
			{
				return true;
			}
			return false;
		}
	}
	
	/// <summary>
	/// Rebuilds reviewBookMarkList in place from this profile's stored ID string, skipping IDs not
	/// found in the episode table, and returns that same list.
	/// </summary>
	public List<ReviewEpisodeData> GetBookMarkPlayerPrefs()
	{
        reviewBookMarkList.Clear();		
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string playerPrefsKey = profileId + "Report_Review_Bookmark";
		if( PlayerPrefs.HasKey( playerPrefsKey ) )
		{
			string idString = PlayerPrefs.GetString( playerPrefsKey );
            // An empty stored string is deleted, so HasKey fails on later calls.
            if ( string.IsNullOrEmpty( idString ) ) {
                PlayerPrefs.DeleteKey( playerPrefsKey );
                return reviewBookMarkList;
            }
			string[] idArray = idString.Split( new char[]{ ',' } );

			EpisodeData epiData;
			int colorIndex = 0;
            string categoryId = string.Empty;
			for( int i = 0; i < idArray.Length; i++ )
			{
				epiData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData( idArray[ i ] );
				if( string.IsNullOrEmpty( epiData.ep_id ) )
				{
					continue;	
				}
				ReviewEpisodeData reviewData = new ReviewEpisodeData();
				reviewData.epiId = epiData.ep_id;
				reviewData.epiTalkTitle = epiData.mom_talk_title;
				reviewData.epiTalkContext = epiData.mom_talk;
				reviewData.epiTitle = epiData.ep_title;
				colorIndex = 0;
				// The color stays unset when mom_talk_intell is not a number; otherwise index n
				// times three picks that intelligence's first color.
				if( int.TryParse( epiData.mom_talk_intell , out colorIndex ) )
				{
				    reviewData.intellColor = DLAColor.intellColorArray[ colorIndex * 3 ];
				}
				categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId( epiData.ep_id );
				CategoryData categoryData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData( categoryId );
				reviewData.categoryName = categoryData.category_title;
				
				reviewBookMarkList.Add( reviewData );
			}
		}
        return reviewBookMarkList;
	}
	/// <summary>
	/// Empty storage gets the ID alone, otherwise a comma and the ID are appended, so saving B
	/// after A stores A,B. The card joins the in-memory list only when stored; an ID already
	/// contained in the string is just logged.
	/// </summary>
	public void SaveBookMarkPlayerPrefs( ReviewEpisodeData reviewData )
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string playerPrefsKey = profileId + "Report_Review_Bookmark";
		string idString = PlayerPrefs.GetString( playerPrefsKey );
		if( string.IsNullOrEmpty( idString ) )
		{
			PlayerPrefs.SetString( playerPrefsKey , reviewData.epiId);
			reviewBookMarkList.Add( reviewData );
		}
		else
		{
			if( !idString.Contains( reviewData.epiId ) )
			{
			    idString = idString + "," + reviewData.epiId;
			    PlayerPrefs.SetString( playerPrefsKey , idString);
				reviewBookMarkList.Add( reviewData );
			}
			else
			{
				PDebug.HJLog( "@@ already exist book mark " + reviewData.epiId );
				return;
			}
		}
		PDebug.HJLog( "@@ Add - " + reviewData.epiId);
	}
	
	/// <summary>
	/// Removes the comma-led ID first, then the comma-trailed one, so from A,B,C removing B gives
	/// A,C and removing A gives B,C. If neither pattern is found the whole string is cleared, which
	/// covers a lone stored ID.
	/// </summary>
	public void RemoveBookMarkPlayerPrefs( ReviewEpisodeData reviewData )
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string playerPrefsKey = profileId + "Report_Review_Bookmark";
		string idString = PlayerPrefs.GetString( playerPrefsKey );
		if( idString.Contains( string.Format(",{0}",reviewData.epiId) ) )
		{
			idString = idString.Replace( string.Format(",{0}",reviewData.epiId) , string.Empty );
		}
		else if( idString.Contains( string.Format("{0},",reviewData.epiId) ) )
		{
			idString = idString.Replace( string.Format("{0},",reviewData.epiId) , string.Empty );
		}
		else
		{
			idString = string.Empty;
		}
		PlayerPrefs.SetString( playerPrefsKey , idString);
		
		// Removes only the first matching card and stops, since the list has just been modified.
		for( int i = 0; i < reviewBookMarkList.Count; i++ )
		{
			if( reviewBookMarkList[i].epiId.Equals( reviewData.epiId ) )
		    {
				reviewBookMarkList.Remove( reviewBookMarkList[i] );
				break;
			}
		}
		PDebug.HJLog( "@@ Delete - " + reviewData.epiId);
	}
	#endregion
	
	/// <summary>
	/// Computes how far each episode moved since the previous ranking. KEY2 holds the latest saved
	/// order and KEY1 the one before; typeIndex 0, 1 and any other value select the kids, local and
	/// global keys for this profile.
	/// </summary>
	private Dictionary<string,int> GetRankingPlayerPrefsData( List<PlayTopRankData> rankList , int typeIndex )
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string KEY1;
		string KEY2 = string.Empty;
	    if( typeIndex == 0 ) // kids
		{
			KEY1 = profileId + "Report_Rank_Kids_key1";
			KEY2 = profileId + "Report_Rank_Kids_key2";
		}
		else if( typeIndex == 1 ) //local
		{
			KEY1 = profileId + "Report_Rank_Local_key1";
			KEY2 = profileId + "Report_Rank_Local_key2";
		}
		else  // global
		{
			KEY1 = profileId + "Report_Rank_Global_key1";
			KEY2 = profileId + "Report_Rank_Global_key2";
		}
	
		Dictionary<string,int> rankDic = new Dictionary<string, int>();
		
	    string tIDString = string.Empty;
	    string tRankString = PlayerPrefs.GetString( KEY2 );
		
		// An empty KEY2 splits into one empty piece, so an empty rank list still counts as
		// different (0 against 1).
		string[] idArray = tRankString.Split( new char[]{ ',' } );
        bool isSameData = true;
	    // Same data means the same IDs in the same order.
	    if( rankList.Count != idArray.Length )
	    {
			isSameData = false;
		}
		else
		{
		    for( int i = 0; i < rankList.Count; i++ )
	        {
			    if( !rankList[i].episodeId.Equals( idArray[i]))
			    {
					isSameData = false;
					break;
		 	    }
		    }
		}
		
		tIDString = string.Empty;
		// On a change the latest order shifts to KEY1 and the new order is saved to KEY2. When
		// unchanged, KEY1 keeps its value, so the same movements are reported again.
		if( !isSameData ) // different
		{
			PlayerPrefs.SetString( KEY1 , PlayerPrefs.GetString( KEY2 ) );
			for( int i = 0; i < rankList.Count; i++ )
		    {
				if( i == 0 )
				{
					tIDString = rankList[ i ].episodeId;
				}
				else
				{                                                                                
					tIDString = tIDString + "," + rankList[ i ].episodeId;
				}
			}
			PlayerPrefs.SetString( KEY2 , tIDString);
				
			PDebug.HJLog( "@Different -> new save");
		}
		
		// Previous positions are one based. An empty KEY1 yields a single empty piece, and
		// Dictionary.Add throws if KEY1 holds a repeated ID.
		string savedRankString = PlayerPrefs.GetString( KEY1 );
		string[] savedIdArray = savedRankString.Split( new char[]{ ',' } );
		Dictionary<string , int> savedMap = new Dictionary<string, int>();
		for( int i = 0; i < savedIdArray.Length; i++ )
		{
			savedMap.Add( savedIdArray[i] , i+1 );
		}
		
		string idValue = string.Empty;
		for( int i = 0; i < rankList.Count; i++ )
		{
			idValue = rankList[ i ].episodeId;
			if( savedMap.ContainsKey( idValue ) )
		    {
				int pre = savedMap[ idValue ];
				int next = i+1;
				// Positive means moved up: previous A,B,C and current C,A,B give C +2, A -1 and B
				// -1. IDs absent from the previous order get 0.
				rankDic.Add( idValue , pre - next );
			}
			else
			{
				rankDic.Add( idValue , 0 );
			}
		}
		
		return rankDic;
	}
	
	#region Report Goal Data
	/// <summary>
	/// Per-profile goal in PlayerPrefs. GetInt yields 0 for a missing key, and 0 is treated as
	/// unset: goal_1 of the time row in the goal table is parsed, saved and returned, so a goal set
	/// to 0 is replaced on the next read; if it does not parse, 0 is returned.
	/// </summary>
	public int GoalTime_Count
	{
		get
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Time";
			int goalTime = PlayerPrefs.GetInt( playerPrefsKey );
			if( goalTime == 0 )
			{
				int intValue = 0;
				if( int.TryParse( PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData( "time" ).goal_1 , out intValue ) )
				{
				    PlayerPrefs.SetInt( playerPrefsKey , intValue );
					goalTime = intValue;
				} 
			}
			return goalTime;
		}
		set
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Time";
			PlayerPrefs.SetInt( playerPrefsKey , value );
		}
	}
	
	/// <summary>
	/// Same scheme using the episode row; the value is read back from PlayerPrefs after saving.
	/// </summary>
	public int GoalEpisode_Count
	{
		get
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Episode";
			int GoalEpisode_Count = PlayerPrefs.GetInt( playerPrefsKey );
			if( GoalEpisode_Count == 0 )
			{
				int intValue = 0;
				if( int.TryParse( PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData( "episode" ).goal_1 , out intValue ) )
				{
				    PlayerPrefs.SetInt( playerPrefsKey , intValue );
					GoalEpisode_Count = PlayerPrefs.GetInt( playerPrefsKey );
				} 
			}
			return GoalEpisode_Count;
		}
		set
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Episode";
			PlayerPrefs.SetInt( playerPrefsKey , value );
		}
	}
	/// <summary>
	/// Same scheme using the sentence row.
	/// </summary>
	public int GoalSentencee_Count
	{
		get
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Sentence";
			int goalTime = PlayerPrefs.GetInt( playerPrefsKey );
			if( goalTime == 0 )
			{
				int intValue = 0;
				if( int.TryParse( PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData( "sentence" ).goal_1 , out intValue ) )
				{
				    PlayerPrefs.SetInt( playerPrefsKey , intValue );
					goalTime = intValue;
				} 
			}
			return goalTime;
		}
		set
		{
			string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			string playerPrefsKey = profileId + "Report_Goal_Sentence";
			PlayerPrefs.SetInt( playerPrefsKey , value );
		}
	}
	#endregion
	
	#region
	/// <summary>
	/// Counts completed episodes across all categories and caches the total. A cached 0 looks the
	/// same as not computed, so a profile with none completed is recounted on every call.
	/// </summary>
	public int GetCompleteChapterCount()
	{
		if( this.nCompleteChapterCount <= 0 )
		{
	        this.nCompleteChapterCount = 0;
	        CategoryData[] categoryArray = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
		
		    for( int i = 0; i < categoryArray.Length; i++ )
		    {
				// An episode listed under more than one category is counted once per listing.
				SequenceEpisodeData[] seqEpiArray = PritevioPlatform.GetTableData().GetSequenceDataController().GetSequence().GetEpisodeIdAtCategoryId( categoryArray[i].category_id );
		        for( int k = 0; k < seqEpiArray.Length; k++ )
		        {
					if( PritevioPlatform.AccountManager.PlayHistoryController.IsEpisodeComplete( seqEpiArray[ k ].episode_id ) )
				    {
					    this.nCompleteChapterCount++;
				    }
		        }
		    }
		}
		return this.nCompleteChapterCount;
	}
	
	/// <summary>
	/// Half the number of episodes, rounded up: 7 gives 4 and 8 gives 4.
	/// </summary>
	public int GetSampleCompleteChapterCount()
	{
		int epiCount = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataCount();
		if( epiCount % 2 != 0 )
		{
			return ( epiCount / 2 ) + 1;
		}
		else
		{
			return epiCount / 2;
		}
	}
	
	/// <summary>
	/// Returns report data for the current profile over the given day span, cached per profile and
	/// day. A cached entry is replaced when the manager now reports a different number of play
	/// history entries; changes that keep the count keep the cached object.
	/// </summary>
	public ReportData GetReportDataByDay( int day )
    {
        string profileId = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId();
        if ( reportBunldleDic.ContainsKey( profileId ) )
        {
            if( !reportBunldleDic [profileId].ContainsKey ( day ) )
            {
                reportBunldleDic [profileId] .Add(day, PritevioPlatform.GetReportManager().GetReportData( profileId, day ));
            }
            else
            {
                // Each cache hit still fetches fresh data from the report manager to compare the
                // counts.
                if( reportBunldleDic [profileId] [ day ].playHistoryDataList.Count != PritevioPlatform.GetReportManager().GetReportData( profileId, day ).playHistoryDataList.Count )
                {
                    reportBunldleDic[profileId] [day] = PritevioPlatform.GetReportManager().GetReportData( profileId, day );
                }
            }
        }
        else {
            Dictionary<int, ReportData> dic = new Dictionary<int, ReportData> ();
            dic.Add ( day, PritevioPlatform.GetReportManager().GetReportData ( profileId, day ) );
            reportBunldleDic.Add( profileId, dic );
        }
        return reportBunldleDic [profileId] [day];
    }
    #endregion
    #region
    /// <summary>
    /// Sample mode applies to guest members and to profiles the report manager reports as having no
    /// report data; it is evaluated on every call, so the mode can change between calls.
    /// </summary>
    public bool IsSampleMode()
	{
		if( PritevioPlatform.GetAccountManager().IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData() )
		{
			return true;
		}
		return false;
	}
    #endregion
}
