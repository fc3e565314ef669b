using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// One carousel page: shows either a category summary or a single episode's objectives.
/// </summary>
public class EpisodeObjective : MainView
{
	public UITexture	texEpImg; //Episode 이미지 텍스처

	public UILabel labelTitle; // 타이틀 라벨
	public UILabel labelHeadline; // 설명
	public UIGrid gridEpIntell; //지능
	public UILabel labelObjective_01; //30초 설명
	public UILabel labelObjective_02; //1분 설명
	public UILabel labelObjective_03; //전체 설명
	
	public UIGrid gridIndicator; //인디케이터(가운데 하단의 인디케이터 객체들을 조정)
	public List<GameObject> listIndicator = new List<GameObject>();//인디케이터 리스트(가운데 하단의 인디케이터 객체들)
	
	private bool isCategory = false;
	
	private string categoryID = string.Empty;
	private EpisodeData episodeData = new EpisodeData();
	
	private void Start()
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
		if(isCategory)
		{
			SetCategoryObjective();
		}
		else
		{
			SetEpisodeObjective();
		}
	}
	
	/// <summary>
	/// The category id is looked up from the episode id, so category mode also needs an episode id.
	/// </summary>
	public void ResetView(string epId, bool is_Category = false)
	{
		isCategory = is_Category;
		
		categoryID = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(epId);
		episodeData = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(epId);
		RefreshView();
	}
	
	public void SetCategoryObjective()
	{
		//카테고리별로 이미 에피소드가 다르기 때문에 카테고리에 따른 분기처리 없이 바로 가져옴.
		CategoryData _categoryData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData(categoryID);

		texEpImg.mainTexture = Resources.Load(string.Format("Texture/Category/thumbnail_{0}",categoryID)) as Texture2D;
		
		labelTitle.text = _categoryData.category_title;
		labelHeadline.text = _categoryData.category_headline_objective;
	}
	
	public void SetEpisodeObjective()
	{
		TextureConverter.ThumbNailImageSet(texEpImg, episodeData.ep_id);
		
		labelTitle.text = episodeData.ep_title;
		labelHeadline.text = episodeData.ep_headline;
		
		string[] splitStringArray = episodeData.tag_intell.Split(',');
		
		List<UISprite> _listSprite = new List<UISprite>();
		_listSprite.AddRange(gridEpIntell.GetComponentsInChildren<UISprite>(true));
		
		// Each tag is an intelligence id; its icon is named by that intelligence's place in the
		// intell table, e.g. tags i2,i5 show intell_01 and intell_04.
		IntellData[] intellArray = PritevioPlatform.GetTableData().GetIntellDataController().GetIntellDataBundle();
		for(int i = 0; i < _listSprite.Count; i++)
		{
			if(i < splitStringArray.Length)
			{
				_listSprite[i].gameObject.SetActive(true);
				_listSprite[i].spriteName = string.Format("intell_{0:D2}",Array.FindIndex(intellArray, intell => intell.id == splitStringArray[i]));
			}
			else
			{
				_listSprite[i].gameObject.SetActive(false);
			}
		}
		
		labelObjective_01.text = episodeData.ep_objective1;
		labelObjective_02.text = episodeData.ep_objective2;
		labelObjective_03.text = episodeData.ep_objective3;
	}
	/// <summary>
	/// listIndicator must hold at least listCenterObjNumber entries; the first epArrayNumber of
	/// them stay visible.
	/// </summary>
	public void SetIndicator(int listCenterObjNumber, int epArrayNumber)//가운데 올려진 리스트 갯수와 에피소드 갯수를 대입
	{
		//Indicator의 갯수는 리스트의 갯수만큼 있어야 하며, 해당 인디케이터 갯수만큼 보여야 한다.
		for(int i = 0; i < listCenterObjNumber; i++)
		{
			if(i < epArrayNumber)
			{
				listIndicator[i].SetActive(true);
			}
			else
			{
				listIndicator[i].SetActive(false);
			}
		}
		gridIndicator.Reposition();
	}
	public EpisodeData GetEpisodeData()
	{
		return episodeData;
	}
}
