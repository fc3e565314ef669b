/*
 * Builds random round data at Start. quiastion_index is a shuffle of three 0s and two 1s and gives
 * the correct answer for each question. ringIndex marks which finds award a ring: exactly one of
 * the first four is true and the fifth is always true.
 */
using UnityEngine;

public class GameSetter_229C2 : MonoBehaviour 
{
	public SecondStepArray[] Ring_Activater;

	public int[] quiastion_index;
	public bool[] ringIndex;

	public SecondStepArray[] Dialog_Quistion;
	

	// Use this for initialization
	void Start () 
	{
		quiastion_index = new int[5]{0,1,0,1,0};
		RandomSorting(quiastion_index);

		bool[] temp = new bool[4]{true,false,false,false};
		RandomSorting_Bool(temp);

		ringIndex = new bool[5]{temp[0],temp[1],temp[2],temp[3],true};
	}

	private void RandomSorting(int[] ary)
	{
		for( int i = 0; i< ary.Length; i++)
		{
			// Range excludes its max, so i + 1 lets slot i keep its item.
			int j = UnityEngine.Random.Range(0,i+1);
			int tmp = ary[i];
			ary[i] = ary[j];
			ary[j] = tmp;
		}
	}


	private void RandomSorting_Bool(bool[] ary)
	{
		for( int i = 0; i< ary.Length; i++)
		{
			int j = UnityEngine.Random.Range(0,i+1);
			bool tmp = ary[i];
			ary[i] = ary[j];
			ary[j] = tmp;
		}
	}

}
