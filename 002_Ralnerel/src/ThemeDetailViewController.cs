/*
 * Shows one category's theme detail: name, thumbnail, headline, a progress pie graph, tag chips
 * and an episode strip. ResetView(themeIndex) must come before RefreshView, because it loads the
 * ThemeData, shows or hides the tag and episode views, feeds them data and sizes the episode
 * background. RefreshView fills the labels and starts a delayed coroutine chain that resets the
 * scroll view, starts the pie motion and lights completed tags in random order. Episode motions
 * start on the first "CollisionBox" trigger contact after each scroll reset.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ThemeDetailViewController : BaseView
{
	#region Properties
	public List<ApplyColor> colorArray;
	public UILabel themeName;
	public UITexture thumbnailTexture;
	public UILabel themeExplain;
	public GraphMotion prgMotion;
	public UILabel msgLabel;
	public UILabel completeLabel;

	public ThemeTagView[] tagViewArray;
	public UISprite episodeBg;
	public Transform titleTrans;
	public ThemeEpisodeView[] epiViewArray;

	public UIScrollView themeDetailScrollView;
	public UIPanel panel;
	public UIGrid tagTable;

	public GameObject[] sampleArray;

	private ThemeData data;
	private int subTapIndex;
	/// <summary>
	/// Indices of tag views whose episode is complete; TagMotionCoroutine drains this list as it
	/// animates them.
	/// </summary>
	List<int> tagMotionIndexList = new List<int>();

	public BoxCollider boxCollider;

	/// <summary>
	/// Gates OnTriggerEnter so that episode motions start only on the first matching contact after
	/// a reset.
	/// </summary>
	private bool isFirstCollision = true;
	#endregion

	#region Base
	void Start()
	{
		if(panel != null)
		{
			Transform target = ReportUIManager.instance.GetBgStretchTrans();
			
			if(target != null)
			{
				panel.leftAnchor.target = target;
				panel.leftAnchor.Set(0, 50);
				
				panel.rightAnchor.target = target;
				panel.rightAnchor.Set(1, -50);

				// The collider takes the panel window size after anchoring, with zero depth
				// because z is omitted.
				boxCollider.size = new Vector3(panel.GetWindowSize().x, panel.GetWindowSize().y);
			}
		}

		isFirstCollision = true;
	}
	
	public override void ShowView()
	{
		gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}
	
	public override void RefreshView()
	{
		themeName.text = data.categorytitle;
		// Thumbnails load from Resources by category id, e.g. categoryId 5 loads
		// "Texture/Category/thumbnail_5"; a missing asset yields null.
		thumbnailTexture.mainTexture = Resources.Load("Texture/Category/thumbnail_" + data.categoryId) as Texture2D;
		themeExplain.text = data.categoryHeadline;

		for(int i=0; i<colorArray.Count; ++i)
		{
			colorArray[i].ChangeColor(data.themeColor);
		}

		prgMotion.SetMotionType(GraphMotion.MotionType.PieGraph);
		prgMotion.SetGraphValueData(data.prgValue);

		prgMotion.SetTextData((int)(data.prgValue * 100f), "[p0]%");
		
		msgLabel.text = data.prgMsg;
		
		for(int i=0; i<tagViewArray.Length ; ++i)
		{
			if(i < data.tagDic.Count)
			{
				tagViewArray[i].RefreshView();
			}
		}
		
		for(int i=0; i<epiViewArray.Length ; ++i)
		{
			if(i < data.epiList.Count)
			{
				epiViewArray[i].RefreshView();
			}
		}

		StartCoroutine(ScrollViewCoroutine());
	}

	public void ResetView(int themeIndex)
	{
		// Stops any tag or scroll coroutine from a previously shown theme, so it cannot animate
		// the new data.
		StopAllCoroutines();

		prgMotion.ReadyMotion();

		subTapIndex = themeIndex;

		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			ShowSampleTag(true);
		}
		else
		{
			ShowSampleTag(false);
		}

		// Data
		data = ReportStaticManager.Instance.GetReportDataManager().GetThemeData()[subTapIndex];

		// Tags
		for(int i=0; i<tagViewArray.Length ; ++i)
		{
			if(i < data.tagDic.Count)
			{
				tagViewArray[i].ShowView();
			}
			else
			{
				tagViewArray[i].CloseView();
			}	
		}
		
		int count = 0;

		tagMotionIndexList.Clear();

		// count follows the dictionary's enumeration order, so tag view i gets the i-th pair;
		// tagViewArray must be at least as long as tagDic.
		foreach(KeyValuePair<TagData, bool> pair in data.tagDic)
		{
			if(pair.Value == true)
			{
				tagMotionIndexList.Add(count);
			}

			tagViewArray[count++].ResetView(pair.Key, pair.Value, data.themeColor);
		}

		tagTable.Reposition();

		// Background 
		episodeBg.width = 390 * data.epiList.Count + 150;
		
		// Moves the title to the horizontal middle of the resized background: 3 episodes give a
		// width of 390*3+150 = 1320, so x shifts by 660.
		Vector3 position = Vector3.zero;
		position.x = episodeBg.transform.localPosition.x + episodeBg.width / 2;
		position.y = titleTrans.transform.localPosition.y;
		
		titleTrans.transform.localPosition = position;

		// Episode
		for(int i=0; i<epiViewArray.Length ; ++i)
		{
			if(i < data.epiList.Count)
			{
				epiViewArray[i].ShowView();
				// Each episode gets the sub tab index so that a click can pass subTapIndex+1 to
				// the play popup.
				epiViewArray[i].ResetView(subTapIndex, data.epiList[i], data.themeColor);
			}
			else
			{
				epiViewArray[i].CloseView();
			}	
		}
	}

	IEnumerator ScrollViewCoroutine()
	{
		yield return new WaitForSeconds(0.01f);

		themeDetailScrollView.ResetPosition();
		isFirstCollision = true;

		prgMotion.StartMotion();

		StartCoroutine(TagMotionCoroutine());
	}

	IEnumerator TagMotionCoroutine()
	{
		yield return new WaitForSeconds(0.2f);

		int nIndex = 0;
		int nMax = tagMotionIndexList.Count;
		for(int i=0; i<nMax; ++i)
		{
			// Each step picks a random remaining index, removes it and waits 0.1 s, so every
			// completed tag animates once, in random order.
			int rNum = Random.Range(0, tagMotionIndexList.Count);
			nIndex = tagMotionIndexList[rNum];

			tagViewArray[nIndex].StartTagMotion();
			tagMotionIndexList.Remove(nIndex);

			yield return new WaitForSeconds(0.1f);
		}
	}
	#endregion

	#region Private Func
	void ShowSampleTag(bool isSample)
	{
		for(int i=0; i<sampleArray.Length ; ++i)
		{
			sampleArray[i].SetActive(isSample);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// Only the first CollisionBox contact per reset starts the episode motions; later contacts
		// are ignored until ScrollViewCoroutine re-arms the flag.
		if(isFirstCollision && other.gameObject.CompareTag("CollisionBox"))
		{
			for(int i=0; i<epiViewArray.Length ; ++i)
			{
				if(i < data.epiList.Count)
				{
					epiViewArray[i].StartMotion();
				}
			}

			isFirstCollision = false;
		}
	}
	#endregion

	#region Public Func
	public void OnClickStatisQustionBtn()
	{
		string titleKey = "Pop_ct_plays_msg";

		string descKey = PritevioPlatform.GetLocalizeManager().ReturnId( titleKey );
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Question", false) as PopupQuestion;
		// Both question buttons pass titleKey twice, subTapIndex+1, and the localized text of
		// titleKey.
		popup.ResetView(titleKey, subTapIndex+1, titleKey, descKey);
	}

	public void OnClickTagQustionBtn()
	{
		string titleKey = "Pop_ct_tags_msg";

		string descKey = PritevioPlatform.GetLocalizeManager().ReturnId( titleKey );
		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Question", false) as PopupQuestion;
		popup.ResetView(titleKey, subTapIndex+1, titleKey, descKey);
	}

	public void OnClickTag(ThemeTagView view)
	{
		PopupGotoPlay popup = (PopupGotoPlay)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_GotoPlay", false);
		popup.ResetView(GotoPlayType.CATEGORY_TAG, subTapIndex+1, view.GetTagData().episodeId, view.GetTagData().tag);
	}
	#endregion
}
