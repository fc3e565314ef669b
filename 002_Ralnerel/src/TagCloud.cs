/*
 * Places tag texts into a fixed set of TagView slots as a cloud. ResetView copies the tag data,
 * clears every slot and builds the order in which slots are tried. Refresh then puts each tag, in
 * list order, into the first empty slot in that order where it fits. At the end of the frame, it
 * shows and repositions the filled slots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TagCloud : MonoBehaviour {
	
	public UIWidget RectObj;
	public int nMaxWidth;
	public List<TagView> tagViewList = new List<TagView>();
	
	private List<int> indexArray = new List<int>();
	
	private List<TagData> tagDataList = new List<TagData>();
	
	private int[] tagDepth = new int[] {1,9,15};
	
	public void ResetView(List<TagData> tagDatas) {
		nMaxWidth = RectObj.width;
		tagDataList.Clear();
		tagDataList.AddRange(tagDatas);
		
		for(int i=0; i<tagViewList.Count; i++)
		{
			tagViewList[i].Clear();
			tagViewList[i].CloseView();
		}
		
		indexArray.Clear();
		int count = 0;
		int index = 0;
		List<int> tempList = new List<int>();
		// The groups add 1, 9 and then 15 entries holding the group number 0, 1 or 2, in random
		// order; the slot indices from zero to the slot count minus one follow.
		for(int i=0; i<tagDepth.Length; i++)
		{
			tempList.Clear();
			for(int j=0; j<tagDepth[i]; j++)
			{
				tempList.Add(count);
			}
			
			count++;
			
			while(tempList.Count > 0)
			{
				index = Random.Range(0, tempList.Count);
				indexArray.Add(tempList[index]);
				tempList.RemoveAt(index);
			}
		}
		
		if(tagViewList.Count > tempList.Count)
		{
			for(int i=tempList.Count; i<tagViewList.Count; i++)
			{
				indexArray.Add(i);
			}
		}
		
		// Moves the first 3 to position 1 and the first 6 to position 2, so those slots are tried
		// early.
		indexArray.Remove(3);
		indexArray.Insert(1, 3);
		
		indexArray.Remove(6);
		indexArray.Insert(2, 6);
	}
	
	public void Refresh() {
		for(int i=0; i<tagDataList.Count; i++)
		{
			TagData tData = tagDataList[i];
			
			SetTagLabel(i, tData);
		}
		
		StartCoroutine(RePosition());
		
	}
	
	private void SetTagLabel(int dataIndex, TagData tData) {
		UILabel lb;
		int lbWdith = 0;
		int nextWidth = 0;
		int tempVal = 0;
		int tempCnt = 0;
		int tempW = 0;
		int tempMaxWidth = 0;
		int index = 0;
		
		for(int j=0; j<indexArray.Count; j++)
		{
			index = indexArray[j];
			
			lb = tagViewList[index].GetTagLabel();
			
			if(lb.text.Length <= 0)
			{
				lb.text = tData.tag;
				lb.fontSize = SetFontSize(dataIndex);
				tagViewList[index].ResetView(dataIndex, tData);
				
				lbWdith = lb.width;
				tempW = 0;
				// Slots form rows of three: a row's first slot may use the full width, while the
				// others must fit in half of it once half the width of the row's first label is
				// added.
				tempCnt = index % 3;
				tempMaxWidth = 0;
				if(tempCnt == 0)
				{
					tempW = lbWdith;
					tempMaxWidth = nMaxWidth;
				}
				
				else
				{
					UILabel lb2 = tagViewList[(index-tempCnt)].GetTagLabel();
					tempVal = lb2.width / 2;
					tempW = lbWdith + tempVal;
					tempMaxWidth = nMaxWidth / 2;
				}
				
				// The first tag is always kept. A kept slot leaves the order, and a failed slot is
				// cleared for the next candidate, so a tag that fits nowhere is not shown.
				if(tempW <= tempMaxWidth || dataIndex == 0)
				{
					indexArray.Remove(index);
					break;
				}
				else
				{
					lb.text = string.Empty;
					lb.fontSize = SetFontSize(-1);
				}
				
			}
		}
	}
	
	private int SetFontSize(int index) {
		int fontSize = 46;
		if(index < 1)
		{
			fontSize = 200;
		}
		else if(index >= 1 && index <= 4)
		{
			fontSize = 96;
		}
		else if(index > 4 && index < 15)
		{
			fontSize = 46;
		}
		return fontSize;
	}
	
	private IEnumerator RePosition() {
		yield return new WaitForEndOfFrame();
		
		for(int i=0; i<tagViewList.Count; i++)
		{
			if(tagViewList[i].GetTagLabel().text.Length <= 0)
				continue;
			tagViewList[i].ShowView();
			tagViewList[i].RePositionLabel();
		}
	}
}
