/*
 * Array helpers: two in-place shuffles, a builder of min to max-1 in random order, and a picker of
 * one random value from each of several consecutive sections of a range. Update polls touches and
 * passes the first began or ended touch to the empty hooks.
 */
using UnityEngine;

public class myFunctionGroup {
	/// <summary>
	/// GameObject 배열 Random Sorting
	/// </summary>
	/// <param name="ary">GameObject[]</param>
	void RandomGameObjectSorting(GameObject[] ary){
		for(int i=0;i<ary.Length;i++){
			// The integer Random.Range excludes its maximum, so rnd runs from 0 to i and each
			// element swaps with itself or an earlier slot.
			int rnd=Random.Range(0,i+1);
			GameObject Obj=ary[i];
			ary[i]=ary[rnd];
			ary[rnd]=Obj;
		}
	}
	/// <summary>
	/// Int Array Sorting Function Random
	/// </summary>
	/// <param name="ary">Int[]</param>
	void RandomIndexSorting(int[] ary){
		for(int i=0;i<ary.Length;i++){
			int rnd=Random.Range(0,i+1);
			int index=ary[i];
			ary[i]=ary[rnd];
			ary[rnd]=index;
		}
	}
	/// <summary>
	/// 중복없는 난수 1배열 생성기
	/// </summary>
	/// <returns>The value generator.</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	int[] rndValGenerator(int min,int max){
		// min equal to max gives an empty array, and max below min throws on the negative size.
		int[] rndArray=new int[max-min];
		for(int i=min;i<max;i++){
			rndArray[i-min]=i;
		}
		for(int i=0;i<rndArray.Length;i++){
			int rnd=Random.Range(0,i+1);
			int index=rndArray[i];
			rndArray[i]=rndArray[rnd];
			rndArray[rnd]=index;
		}
		return rndArray;
	}
	/// <summary>
	/// 영역내 중복없는 절대값 난수 배열 생성기
	/// </summary>
	/// <param name="minRange">Minimum range.</param>
	/// <param name="maxRange">Max range.</param>
	/// <param name="SectionCount">Section count.</param>
	int[] SectionRandomIndexGen(int minRange,int maxRange,int SectionCount){
		// The range is inclusive, so 3 to 7 gives 5 values.
		int ArrayLen=maxRange+1-minRange;
		int[] rndArray=new int[ArrayLen];
		for(int i=0;i<rndArray.Length;i++){
			rndArray[i]=minRange+i;
		}
		int First=rndArray[0];
		int Last=rndArray[rndArray.Length-1];

		int allItemCount=rndArray.Length;
		// The values are split as evenly as possible, with the remainder going to the first
		// sections. For 3 to 7 in 2 sections the sizes are 3 and 2, so one value comes from 3..5
		// and one from 6..7, giving for example [4,7]. A SectionCount of 0 throws here.
		int sectionItemCount=allItemCount/SectionCount;
		int remainderItemCount=allItemCount%SectionCount;
		int[] sectionCountArray=new int[SectionCount];
		int[] returnRndArray=new int[SectionCount];
		for(int i=0;i<sectionCountArray.Length;i++){
			sectionCountArray[i]=sectionItemCount;
		}
		for(int i=0;i<remainderItemCount;i++){
			sectionCountArray[i]=sectionCountArray[i]+1;
		}
		for(int i=0;i<sectionCountArray.Length;i++){
			if(i==0){
				returnRndArray[i]=Random.Range(minRange,sectionCountArray[i]+minRange);
			}else{
				int MinRange=minRange;
				for(int n=0;n<i;n++){
					MinRange+=sectionCountArray[n];
				}
				int MaxRange=MinRange+sectionCountArray[i];
				returnRndArray[i]=Random.Range(MinRange,MaxRange);
			}
		}
		
		return returnRndArray;
	}
	void Update () {
		if(Input.touchCount>0){
			for(int i=0;i<Input.touchCount;i++){
				Touch touch=Input.GetTouch(i);
				if(touch.phase==TouchPhase.Began){
					touchBegan(touch.position);
					// Only the first touch found in the began or ended phase is handled each
					// frame.
					break;
				}else if(touch.phase==TouchPhase.Ended){
					touchRelease(touch.position);
					break;
				}
			}
		}
	}
	void touchBegan(Vector3 position){
	}
	void touchRelease(Vector3 position){
	}
}
