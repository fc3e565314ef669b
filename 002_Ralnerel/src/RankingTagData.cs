/*
 * Builds tag lists from ranked episodes. For each entry it looks up the episode's stuff, game and
 * activity tag fields, adds tags to the matching per-type list and to a combined list, and then
 * caps every list at 15. The lists are reference types, so copies of this struct share them, and
 * ListClear empties them for every copy.
 */
using UnityEngine;
using System.Collections.Generic;

public struct RankingTagData
{
	public List<TagData> allTagList;
	public List<TagData> stuffTagList;
	public List<TagData> gameTagList;
	public List<TagData> activityTagList;

	private string profileId;
	private EpisodeDataController tableEpCon;

	/// <summary>
	/// Use this constructor; a default-constructed struct has null lists and a null episode
	/// controller.
	/// </summary>
	public RankingTagData(string profileId)
	{
		this.profileId = profileId;

		allTagList = new List<TagData>();
		stuffTagList = new List<TagData>();
		gameTagList = new List<TagData>();
		activityTagList = new List<TagData>();

		tableEpCon = PritevioPlatform.GetTableData().GetEpisodeDataController();
	}

	public void ListClear()
	{
		allTagList.Clear();
		stuffTagList.Clear();
		gameTagList.Clear();
		activityTagList.Clear();
	}

	public void SetList(List<PlayTopRankData> list)
	{
		int i=0;
		for(i=0 ; i<list.Count ; i++)
		{
			EpisodeData data = tableEpCon.GetEpisodeData(list[i].episodeId);

			// For a comma-separated field, one random tag goes into both lists. One neighbour also
			// goes into the type list only: the next tag, or the previous one if the pick is last.
			// For example, "a,b,c" with pick 2 adds c to both and b to the type list; pick 0 adds
			// a to both and b to the type list.
			if(data.tag_stuff.Contains(","))
			{
				string[] singleTagStuff = data.tag_stuff.Split(',');

				int temp = UnityEngine.Random.Range(0, singleTagStuff.Length);

				TagData tag = new TagData(data.ep_id, singleTagStuff[temp], TagType.stuff);
				stuffTagList.Add(tag);
				tag = new TagData(data.ep_id, singleTagStuff[temp], TagType.stuff);
				allTagList.Add(tag);

				if(temp == singleTagStuff.Length-1)
				{
					tag = new TagData(data.ep_id, singleTagStuff[temp-1], TagType.stuff);
					stuffTagList.Add(tag);
				}
				else
				{
					tag = new TagData(data.ep_id, singleTagStuff[temp+1], TagType.stuff);
					stuffTagList.Add(tag);
				}

			}
			else
			{
				// A field without commas is used whole, as a single tag added to both lists.
				TagData tag = new TagData(data.ep_id, data.tag_stuff, TagType.stuff);
				stuffTagList.Add(tag);
				allTagList.Add(tag);
			}


			if(data.tag_game.Contains(","))
			{
				string[] singleTagGame = data.tag_game.Split(',');

				int temp = UnityEngine.Random.Range(0, singleTagGame.Length);

				TagData tag = new TagData(data.ep_id, singleTagGame[temp], TagType.game);
				gameTagList.Add(tag);
				tag = new TagData(data.ep_id, singleTagGame[temp], TagType.game);
				allTagList.Add(tag);

				if(temp == singleTagGame.Length-1)
				{
					tag = new TagData(data.ep_id, singleTagGame[temp-1], TagType.game);
					gameTagList.Add(tag);
				}
				else
				{
					tag = new TagData(data.ep_id, singleTagGame[temp+1], TagType.game);
					gameTagList.Add(tag);
				}

			}
			else
			{
				TagData tag = new TagData(data.ep_id, data.tag_game, TagType.game);
				gameTagList.Add(tag);
				allTagList.Add(tag);
			}


			if(data.tag_activity.Contains(","))
			{
				string[] singleTagActivity = data.tag_activity.Split(',');

				int temp = UnityEngine.Random.Range(0, singleTagActivity.Length);

				TagData tag = new TagData(data.ep_id, singleTagActivity[temp], TagType.activity);
				activityTagList.Add(tag);
				tag = new TagData(data.ep_id, singleTagActivity[temp], TagType.activity);
				allTagList.Add(tag);

				if(temp==singleTagActivity.Length-1)
				{
					tag = new TagData(data.ep_id, singleTagActivity[temp-1], TagType.activity);
					activityTagList.Add(tag);
				}
				else
				{
					tag = new TagData(data.ep_id, singleTagActivity[temp+1], TagType.activity);
					activityTagList.Add(tag);
				}

			}
			else
			{
				TagData tag = new TagData(data.ep_id, data.tag_activity, TagType.activity);
				activityTagList.Add(tag);
				allTagList.Add(tag);
			}

		}

		// Each episode adds three tags to allTagList and up to two to each type list. With eight
		// entries, allTagList holds 24 tags and is cut to the first 15, which are the tags of the
		// first five episodes.
		int tempListCount = allTagList.Count-1;

		if(allTagList.Count>15)
		{
			tempListCount = allTagList.Count-15;
			allTagList.RemoveRange(15, tempListCount);
		}

		if(stuffTagList.Count>15)
		{
			tempListCount = stuffTagList.Count-15;
			stuffTagList.RemoveRange(15, tempListCount);
		}
		if(gameTagList.Count>15)
		{
			tempListCount = gameTagList.Count-15;
			gameTagList.RemoveRange(15, tempListCount);
		}
		if(activityTagList.Count>15)
		{
			tempListCount = activityTagList.Count-15;
			activityTagList.RemoveRange(15, tempListCount);
		}
	}
}
