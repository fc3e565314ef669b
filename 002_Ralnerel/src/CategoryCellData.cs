/*
 * Wraps a SequenceStepData for one category cell. The id and the episode array are read live from
 * ssdata, so ssdata must be set before either is read. Level, number, image URL and progress flags
 * are stored directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class CategoryCellData {

	public SequenceStepData ssdata { get; set; }

	public string category_id { get { return ssdata.id; } }
	public string category_Level { get; set; }
	public string category_Num { get; set; }
	public string category_title { get { return string.Empty; } }
	public string category_ImgURL { get; set; }

	public SequenceEpisodeData[] episodeData_Array { get { return ssdata.GetSequenceEpisodeDataBundle(); } }

	public List<bool> progress_Array { get; set; }

}
