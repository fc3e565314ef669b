/*
 * Runs the world data tool against a temporary Resources root under dataPath, with the working
 * directory switched there. It then builds a world list from an item template. The test expects
 * that asking for Benny's home lists only that home's episodes, in the order they were appended,
 * and that the title shows the saved location name. The finally block undoes the root and
 * directory changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StragglersTests : EngineTest
	{
		[Fact]
		public void WorldDataToolAppendsRecordsAndTheWorldListsTheTappedHomesEpisodes()
		{
			string cwd = Directory.GetCurrentDirectory();
			string resources = Path.Combine(dataPath, "Assets", "Resources");
			Directory.CreateDirectory(Path.Combine(resources, "PritevioWorldData"));
			Directory.SetCurrentDirectory(dataPath);
			Resources.Roots.Add(resources);
			try
			{
				foreach (var (id, episode) in new[] { (pritevioWorld_InputData.dw_ID.BennyHome, "Apples"), (pritevioWorld_InputData.dw_ID.BootsHome, "Boats"), (pritevioWorld_InputData.dw_ID.BennyHome, "Bees") })
				{
					var tool = new GameObject("Input");
					// The tool starts inactive so id and episodeName are set before its activation
					// callbacks run on SetActive(true).
					tool.SetActive(false);
					var input = tool.AddComponent<pritevioWorld_InputData>();
					input.id = id;
					input.episodeName = episode;
					tool.SetActive(true);
				}

				var item = new GameObject("Item");
				new GameObject("Label").AddComponent<UILabel>().transform.parent = item.transform;
				item.SetActive(false);
				var parent = new GameObject("Parent");
				var grid = new GameObject("Grid").AddComponent<UIGrid>();
				grid.transform.parent = parent.transform;
				var data = new GameObject("DataManager").AddComponent<pritevioWorld_XML_Data>();
				data.ItemList = item;
				data.ItemListParent = parent;
				data.titleLabel = new GameObject("Title");
				data.titleLabel.AddComponent<UILabel>();

				// SendMessage calls these methods by name, in this order: the location name is
				// saved before the items are created.
				data.SendMessage("SaveCurrentLocationName", "Benny's home");
				data.SendMessage("CreateItem", (int)pritevioWorld_InputData.dw_ID.BennyHome);

				var labels = parent.GetComponentsInChildren<UILabel>();
				// Boots' record is left out, and Benny's two records keep the order they were
				// appended in.
				Assert.Equal(new[] { "Apples", "Bees" }, System.Array.ConvertAll(labels, l => l.text));
				Assert.Equal("Benny's home", data.titleLabel.GetComponent<UILabel>().text);
			}
			finally
			{
				Resources.Roots.Remove(resources);
				Directory.SetCurrentDirectory(cwd);
			}
		}
	}
}
