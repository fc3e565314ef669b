/*
 * Rotation progress for one episode with three chapter flags; only the constructor taking
 * profileId allocates the arrays, so a default value has null arrays.
 */
using UnityEngine;

public struct RotationProgressData
{
	public string profileId;
	public string categoryId;
	public string episodeId;
	public bool[] chpaterComplete;

    private string[] checkChapterComplete;

	public RotationProgressData(string profileId)
	{
		this.profileId = profileId;
		this.categoryId = string.Empty;
		this.episodeId = string.Empty;
		this.chpaterComplete = new bool[3];
        this.checkChapterComplete = new string[3];
	}

	/// <summary>
	/// Turns a 1-based chapter number into an index, so 2 sets chpaterComplete[1]; 0 or less is
	/// ignored and numbers above 3 throw IndexOutOfRangeException.
	/// </summary>
	public void SetChpaterComplete(int chapterNum)
	{
		int index = chapterNum -1;
		if (0 <= index) {
			this.chpaterComplete[index] = true;
		}
	}
}
