/*
 * Fills one NGUI category card from a CategoryCardData and a slot index, in one of two layouts. A
 * "more apps" card shows a texture and badge sprites named from the card id, level and age labels,
 * and spinning and pulsing effects. A normal card shows episode progress from the platform's table
 * data and play history, plus a "free" tag that depends on purchase and permission state. Both
 * layouts end by showing or hiding the recommendation marker. ResetView stores the data and index
 * and calls RefreshView, which can be called again to redraw.
 */
using UnityEngine;
using System;

public class CategoryCard : MainView {

	public UITexture cardImageTexture;			//Category Card Image(Title Image)
	public UISprite categoryBgSprite;
	public UILabel categoryTitle;			//Card Title

	public GameObject progress;				//Category Progress
	public GameObject[] progressLines;
	public UIGrid progressGrid;
	public UISprite completeProgressBar;//	Category Progress Bar
	public UISprite leftCircle;				//Category Left Circle
	public UISprite rightCircle;			//Category RIght Circle
	int nClearCount;					//Complete Count

	//New Applications
	public GameObject badgeObj;
	public UISprite topBgSprite;
	public UISprite badgeSprite;

	public GameObject shineActionObj;
	public GameObject pointActionObj;

	public UILabel levelText;
	public UILabel ageText;
	public UISprite ageSprite;

	//Permission
	[SerializeField] GameObject tagFree;
	/// <summary>
	/// Free-tag positions per card slot, chosen by categoryIndex % 4.
	/// </summary>
	Vector2[] freeTagTransform = new Vector2[]{
		new Vector2(-165f, 224f),
		new Vector2(-144f, 204f),
		new Vector2(-165f, 175f),
		new Vector2(-174f, 233f)
	};
	Vector2[] categoryTitleTransform = new Vector2[]{
		new Vector2(-178f, -215f),
		new Vector2(-178f, -215f),
		new Vector2(-178f, -215f),
		new Vector2(-178f, -215f)
	};
	/// <summary>
	/// Title positions for more-app cards, chosen by categoryIndex % 3.
	/// </summary>
	Vector2[] moreAppsTitleTransform = new Vector2[]{
		new Vector2(-12f, -300f),
		new Vector2(-12f, -300f),
		new Vector2(0f, -300f)
	};

	//recomment
	public GameObject recommendAction;

	//Data
	CategoryCardData categoryCardData = new CategoryCardData();
	int categoryIndex;
	System.Collections.Generic.List<SequenceEpisodeData> epArry = new System.Collections.Generic.List<SequenceEpisodeData>();

	//Public Method
	public void ResetView(CategoryCardData data, int index){
		categoryCardData = data;

		categoryIndex = index;

		RefreshView();
	}

	public override void RefreshView(){

		//More Category Card
		if (categoryCardData.isMoreApp) {
			progress.SetActive (false);
			tagFree.SetActive (false);
			// int.Parse throws if DLA_S is not a whole number. The value becomes a name suffix:
			// for card_id "c1" and value 2, the texture path is "Texture/Category/c1_s2".
			int DLANum = int.Parse(SystemGlobal.DLA_S);

			cardImageTexture.mainTexture = Resources.Load ("Texture/Category/" + categoryCardData.card_id + "_s" + DLANum) as Texture2D;
			categoryTitle.text = categoryCardData.card_minititle;
			categoryTitle.pivot = UIWidget.Pivot.Center;
			categoryTitle.transform.localPosition = moreAppsTitleTransform[categoryIndex % 3];

			//Set Badge
			if(badgeObj != null){
				badgeObj.SetActive(true);
			}
            if (topBgSprite != null)
            {
                topBgSprite.spriteName = String.Format("{0}_effect_s{1}", categoryCardData.card_id, DLANum);
            }
                
            if (badgeSprite != null)
            {
                badgeSprite.spriteName = String.Format("{0}_badge_s{1}", categoryCardData.card_id, DLANum);
            }

			//Set Age and Level
			if(levelText != null){
				levelText.gameObject.SetActive(true);
				levelText.text = categoryCardData.card_level;
			}
			if (ageText != null) {
				ageText.gameObject.SetActive (true);
				ageSprite.gameObject.SetActive (true);
				ageText.text = categoryCardData.card_age;
				ScaleMotion ();
			}

			StartRotateMotion ();
		} 

		//Default Category Card
		else {
			progress.SetActive (true);

			if(levelText != null){
				levelText.gameObject.SetActive(false);
			}
			if (ageText != null) {
				ageText.gameObject.SetActive (false);
				ageSprite.gameObject.SetActive (false);
			}

			if(badgeObj != null){
				badgeObj.SetActive(false);
			}
			// A card view can show a normal card after a more-app card, so the looping rotations
			// from StartRotateMotion are stopped here.
			if (shineActionObj != null) {
				iTween.Stop(shineActionObj);	
			}
			if (pointActionObj != null) {
				iTween.Stop(pointActionObj);
			}
			cardImageTexture.mainTexture = Resources.Load("Texture/Category/" + categoryCardData.card_id) as Texture2D;
			categoryTitle.pivot = UIWidget.Pivot.Left;
			categoryTitle.text = categoryCardData.card_title;
			categoryTitle.transform.localPosition = categoryTitleTransform[categoryIndex%4];
			completeProgressBar.gameObject.SetActive (true);
			
			// 에피소드의 갯수 만큼
			epArry.Clear();
			epArry.AddRange(PritevioPlatform.GetTableData ().GetSequenceDataController().GetEpisodeIdAtCategoryId (categoryCardData.card_id));
			
			nClearCount = 0;
			
			// 클리어한 에피소드를 구한다.
			for (var i = 0; i < epArry.Count; i++) {
				if (PritevioPlatform.GetAccountManager().PlayHistoryController.IsEpisodeComplete(epArry[i].episode_id)) {
					nClearCount++;
				}
			}
			
			// The left end circle lights once any episode is cleared, and the right one only when
			// all are cleared.
			if (nClearCount != 0) {
				leftCircle.gameObject.SetActive (true);
				if (nClearCount == epArry.Count) {
					rightCircle.gameObject.SetActive (true);
				} else {
					rightCircle.gameObject.SetActive (false);
				}
			} else {
				leftCircle.gameObject.SetActive (false);
				rightCircle.gameObject.SetActive (false);
			}

			for (var i = 0; i < progressLines.Length; i++) {
				if (i < epArry.Count - 1) {
					progressLines [i].SetActive (true);
				} else {
					progressLines [i].SetActive (false);
				}
			}

			SetGridCellWidth (epArry.Count);

			float gap = GetGap ();

			// The fill is the cleared share plus a layout correction: 4 episodes with 3 cleared
			// gives 0.75 + 0.03 = 0.78.
			completeProgressBar.fillAmount = ((1.0f / (float)epArry.Count) * (float)nClearCount) + gap;

			//Permission
			bool isPurchasedProduct = PritevioPlatform.GetPurchaseManager ().PurchaseHistoryController.haveProdcut;
			bool isHaveFreePermission = false;
			bool isHaveDailyPermission = false;
			// A purchase hides the tag, so permissions are only looked up when nothing was bought.
			if(!isPurchasedProduct){
				SequenceEpisodeData[] episodeArr = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryCardData.card_id);
				var controller = PritevioPlatform.GetPurchaseManager().PermissionController;
				for(int i = 0 ; i < episodeArr.Length ; i++){
					// Each flag latches: once any episode grants that permission, later episodes
					// are not asked for it again.
					if(!isHaveFreePermission){
						isHaveFreePermission = controller.HaveFreePermissionByEpID(episodeArr[i].episode_id);
					}
					if(!isHaveDailyPermission){
						isHaveDailyPermission = controller.HaveDailyPermissionByEpID(episodeArr[i].episode_id);
					}
				}
			}

			tagFree.transform.localPosition = freeTagTransform[categoryIndex%4];
			if (isPurchasedProduct) {
				tagFree.SetActive (false);
			} else if (isHaveFreePermission || isHaveDailyPermission) {
				tagFree.SetActive (true);
			} else {
				tagFree.SetActive (false);
			}
		}

		CheckCategoryRecommend ();
	}

	void SetGridCellWidth(int episodeCount){
		// Counts outside 2 to 5 keep the cell width from the previous refresh before the grid
		// repositions.
		if (episodeCount == 2) {
			progressGrid.cellWidth = 0;
		} else if (episodeCount == 3) {
			progressGrid.cellWidth = 111.6f;
		} else if (episodeCount == 4) {
			progressGrid.cellWidth = 83.75f;
		} else if (episodeCount == 5) {
			progressGrid.cellWidth = 67f;
		}

		progressGrid.Reposition ();
	}

	float GetGap(){
		// Combinations not listed here get no correction, including none cleared, all cleared, or
		// a two-episode category.
		float gap = 0;
		if (epArry.Count == 3) {
			if (nClearCount == 1) {
				gap = -0.0133333f;
			} else if (nClearCount == 2) {
				gap = 0.0233333f;
			}
		} else if (epArry.Count == 4) {
			if (nClearCount == 1) {
				gap = -0.03f;
			} else if (nClearCount == 3) {
				gap = 0.03f;
			}
		} else if (epArry.Count == 5) {
			if (nClearCount == 1) {
				gap = -0.03f;
			} else if (nClearCount == 2) {
				gap = -0.01f;
			} else if (nClearCount == 3) {
				gap = 0.015f;
			} else if (nClearCount == 4) {
				gap = 0.04f;
			}
		}

		return gap;
	}

	public void CheckCategoryRecommend(){

		bool isYet = false;

		// Normal cards always check, and more-app cards check only while
		// SystemGlobal.firstRecommendLanding is set. The marker shows when the current
		// recommendation names this card's id.
		if(!categoryCardData.isMoreApp || (categoryCardData.isMoreApp && SystemGlobal.firstRecommendLanding)){
			RecommendData data = PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().GetRecommendData();
			if(data!=null && categoryCardData.card_id.Equals(data.recommendCategoryId)){
				isYet = true;
			}
		}

		if(isYet){
			ShowRecommendAction();
		}else{
			HideRecommendAction();
		}
	}
	
	public void ShowRecommendAction(){
		recommendAction.SetActive(true);
	}
	void HideRecommendAction(){
		recommendAction.SetActive(false);
	}

	void StartRotateMotion(){
		// A negative z with looptype loop keeps both effects turning continuously, at one full
		// turn per 4 s and per 5 s.
		iTween.RotateBy (shineActionObj, iTween.Hash (
			"z", -1.0f,
			"time", 4.0f,
			"easetype", iTween.EaseType.linear,
			"looptype", iTween.LoopType.loop
		));
		iTween.RotateBy (pointActionObj, iTween.Hash (
			"z", -1.0f,
			"time", 5.0f,
			"easetype", iTween.EaseType.linear,
			"looptype", iTween.LoopType.loop
		));
	}

	void ScaleMotion(){
		if (ageSprite == null) {
			return;
		}

		// Starts at 80% size and pulses between that and full size, 0.7 s per leg.
		ageSprite.transform.localScale = Vector3.one * 0.8f;

		ScaleUpMotion ();
	}

	void ScaleUpMotion(){
		iTween.ScaleTo (ageSprite.gameObject, iTween.Hash(
			"scale", Vector3.one,
			"time", 0.7f,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.linear
		));
	}

	//=====[Accessor method]
	public CategoryCardData GetCategoryCardData(){
		return categoryCardData;
	}
}
