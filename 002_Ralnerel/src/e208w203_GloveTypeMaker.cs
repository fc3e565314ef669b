/*
 * Paints glove textures for a colour round: every correct glove gets the selected texture, and
 * each incorrect glove gets a random other one. SetIndex builds the list of non-selected indices
 * and, when bAutoPlay is set, applies the textures at once.
 */
using UnityEngine;

public class e208w203_GloveTypeMaker : MonoBehaviour {
	
	public GameObject[] correctGlove;
	public GameObject[] incorrectGlove;
	public Texture[] colorTypeTexture;

	private int selectIndex;
	private int[] incorrectIndex;
	
	public bool bAutoPlay = true;
	
	void SetIndex(int index)
	{
		selectIndex = index;
		// With 4 textures and index 1, this fills [0,2,3], skipping the selected index.
		incorrectIndex = new int[colorTypeTexture.Length-1];
		
		for(int i=0; i<colorTypeTexture.Length; i++)
		{
			if(i < selectIndex)
			{
				incorrectIndex[i] = i;
			}
			else if(i > selectIndex)
			{
				incorrectIndex[i-1] = i;
			}
		}
		if(bAutoPlay)
			ActionStart();
	}
	void ActionStart()
	{
		for(int i=0; i<correctGlove.Length; i++)
		{
			correctGlove[i].renderer.material.mainTexture = colorTypeTexture[selectIndex];
		}
		for(int i=0; i<incorrectGlove.Length; i++)
		{
			// Each incorrect glove picks on its own, so two of them can share a colour.
			incorrectGlove[i].renderer.material.mainTexture = colorTypeTexture[incorrectIndex[Random.Range(0, incorrectIndex.Length)]];
		}
	}
}
