/*
 * Sets up the download scene. Awake hides both platform download panels and the content
 * controller's menu object. Start then shows the Android panel and starts the download with the
 * category, episode and preview flag held by the content resource controller. It also sends
 * download-start logs to GA and Tapjoy. The other public methods fill in the category text,
 * thumbnail and a random background, and switch progress-bar parts as the rate passes 0 and 1.
 */
using UnityEngine;

public class DownLoadScene : MonoBehaviour
{
	public GameObject[] levelMainBackBgBundle;

	public GameObject[] progressBarBundle;

	//text
	public UILabel labelStepNumber;
	public UILabel labelStepNumberTumbnail;
	public UILabel labelStepTitle;
	public UILabel labelStepContentText;

	//이미지
	public UITexture tumbnailTexture;
	public UISprite[] progressBarSpriteGobBundle;
	
	public GameObject downLoadAndroid;
	public GameObject downLoadIos;
	
	void Awake()
	{
		downLoadAndroid.SetActive(false);
		downLoadIos.SetActive(false);

		if(PritevioPlatform.GetContentResourceController().iMenuObj.activeInHierarchy)
			PritevioPlatform.GetContentResourceController().iMenuObj.SetActive(false);
	}

	void Start()
	{
		downLoadAndroid.SetActive(true);
		// The iOS panel stays hidden; only the Android panel is shown and started here.
		downLoadAndroid.GetComponent<DownLoadAndroid>().StartDownload(PritevioPlatform.GetContentResourceController().GetDownLoadCategoryId(), PritevioPlatform.GetContentResourceController().GetDownLoadEpisodeId(), PritevioPlatform.GetContentResourceController().GetDownLoadPreviewCheck());


		//GA 다운로드 시작 로그
		GASendLog.CreateBuilder().SetScreenName("ep_download")
			.SetCategoryID(PritevioPlatform.GetContentResourceController().GetDownLoadCategoryId()).SetEpisodeID(PritevioPlatform.GetContentResourceController().GetDownLoadEpisodeId())
			.SendScreenLog();

		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.ep_download_start)
			.SetCategoryID(PritevioPlatform.GetContentResourceController().GetDownLoadCategoryId()).SetEpisodeID(PritevioPlatform.GetContentResourceController().GetDownLoadEpisodeId())
			.SendEventLog();
		
		//Tapjoy 다운로드 시작 로그
		TapjoyLog.DownloadStart(PritevioPlatform.GetContentResourceController().GetDownLoadEpisodeId());
	}

	public void SetDownLoadSceneViewData(string strID)
	{
		CategoryData tempData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData(strID);

		labelStepTitle.text = tempData.category_title;
		labelStepContentText.text = tempData.category_headline_objective;

		// Picks one background at random from all entries; entries activated by earlier calls are
		// not deactivated here.
		int ranNum = Random.Range (0, levelMainBackBgBundle.Length);
		levelMainBackBgBundle[ranNum].SetActive(true);
		
		tumbnailTexture.mainTexture = Resources.Load("Texture/Category/thumbnail_" + strID) as Texture2D;
	}

	public void ShowProgress( float fRate )
	{
		// For example, 0.5 activates element 1 only, while 1.0 activates elements 1 and 2. The
		// array needs at least three elements.
		if(fRate > 0)
		{
			progressBarBundle[1].SetActive(true);
		}
		
		if(fRate >= 1)
		{
			progressBarBundle[2].SetActive(true);
		}
	}

	public void SetProgressBarColor( string level )
	{
		for(int i=0;i<progressBarSpriteGobBundle.Length;i++)
		{
			// level must parse as an integer index into DLAColor.arrLevel, otherwise int.Parse
			// throws; every sprite gets the same color.
			progressBarSpriteGobBundle[i].color = DLAColor.arrLevel[int.Parse(level)];
		}
	}

	private void InitializeProgressBar()
	{
		for(int i = 0 ; i < progressBarBundle.Length; i++ )
		{
			progressBarBundle[i].SetActive(false);
		}
		// After this, only the first progress part is showing.
		progressBarBundle[0].SetActive(true);
	}

	void OnDestroy()
	{
		// Detaches ShowProgress from the progress event so it is no longer called on this
		// destroyed object.
		PritevioPlatform.GetContentResourceController().OnDownLoadProgressEvent -= new EpisodeDownloadController.DelegateDownLoadProgress( ShowProgress );
	}
}
