/*
 * Builds groups of coloured balls and records the layout in a StateSender when one exists. For
 * each group it makes one ball per position, three of each colour in order, then shuffles the
 * balls, shuffles Obj_Chars, and pairs slot l's ball with Obj_Chars[l]. Characters e to h get
 * special handling: groups 0 and 2 drop them at fixed slots, while group 1 gives them new balls
 * coloured 0, 1, 2 and so on in slot order. Ball names must carry a number, and character names a
 * letter, as their fourth '_'-separated part.
 */
using UnityEngine;

public class RandomArrayBall_e208W4 : MonoBehaviour {



	public GameObject[] ArrayObjs;
	/// <summary>
	/// Each entry holds the position objects for one group; its Obj length sets how many balls that
	/// group gets.
	/// </summary>
	public SecondStepArray[] arrayobjs;
	
	public GameObject[] Obj_ColorBalls;
	
	/// <summary>
	/// Shared and reshuffled for every group, so it needs at least as many entries as any group has
	/// positions; a null entry leaves that ball without a character.
	/// </summary>
	public GameObject[] Obj_Chars; 

	
	public GameObject CloneObjGroup;

	int[] countTable ;
	GameObject[] tempObj ;

	int[] colorTable;


	
	/// <summary>
	/// Next colour given to an e to h character in group 1; it is reset only at the start of
	/// arrayBall.
	/// </summary>
	int charIndexCount = 0;
	// Use this for initialization


	StateSender_e208W4 stateSender;
	void Start () {
		stateSender = FindObjectOfType (typeof(StateSender_e208W4)) as StateSender_e208W4;
		arrayBall ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void arrayBall()
	{
		charIndexCount = 0;
		colorTable = null;
			
		colorTable = new int[]{0,1,2,3,4};
		RandomIndexSorting (colorTable);
		
		for(int i =0;i<arrayobjs.Length;i++)
		{
			tempObj = null;
			countTable = null;
			
			tempObj = new GameObject[arrayobjs[i].Obj.Length];
			countTable = new int[Obj_ColorBalls.Length];
			
			
			
			
			for(int j =0;j<arrayobjs[i].Obj.Length;j++)
			{

				int k = 0;
				
				// Colour by position before shuffling: 0 to 2 get colour 0, 3 to 5 colour 1, up to
				// 12 to 14 colour 4; positions 15 and up match no branch and keep 0.
				if(j < 3)
					k = 0;
				else if (j == 3 || j < 6)
					k = 1;
				else if (j == 6 || j < 9)
					k = 2;
				else if (j == 9 || j < 12)
					k = 3;
				else if (j == 12 || j < 15)
					k = 4;

				
				tempObj[j] = Instantiate(Obj_ColorBalls[k])as GameObject;
				tempObj[j].name = Obj_ColorBalls[k].name;

			}
			
			
			RandomSorting (tempObj);
			RandomSorting (Obj_Chars);
			
			for(int l =0;l<arrayobjs[i].Obj.Length;l++)
			{
				
				if(Obj_Chars[l] != null)
				{
					
					if(i == 0 || i == 2)
					{
						GameObject Char = Instantiate(Obj_Chars[l])as GameObject;

						// At these slots a copy of an e to h character is destroyed as soon as it
						// is made, so the ball there stays plain.
						if((i == 0 && (l == 4 || l == 9 || l == 14)) || (i == 2 && (l == 0 || l == 5 || l == 10)))
						{
							if(Obj_Chars[l].name.Split('_')[3].Equals("e") || Obj_Chars[l].name.Split('_')[3].Equals("f") || Obj_Chars[l].name.Split('_')[3].Equals("g") || Obj_Chars[l].name.Split('_')[3].Equals("h"))
							{
								Destroy(Char);
								Char = null;
							}
						}

						if(Char != null)
						{
							Char.name = Obj_Chars[l].name;
							Char.transform.parent = tempObj[l].transform ;
							Char.transform.localPosition = Vector3.zero;
						}
					}
					else if(i == 1)
					{
					
						if(Obj_Chars[l].name.Split('_')[3].Equals("e") || Obj_Chars[l].name.Split('_')[3].Equals("f") || Obj_Chars[l].name.Split('_')[3].Equals("g") || Obj_Chars[l].name.Split('_')[3].Equals("h"))
						{
							Destroy(tempObj[l]);
							// Replaces the ball with one of colour charIndexCount; the first such
							// character in slot order gets colour 0, the next 1, and so on.
							tempObj[l] = Instantiate(Obj_ColorBalls[charIndexCount])as GameObject;
							tempObj[l].name = Obj_ColorBalls[charIndexCount].name;
							



							charIndexCount ++;
							
						}
						
						GameObject Char = Instantiate(Obj_Chars[l])as GameObject;
						Char.name = Obj_Chars[l].name;
						Char.transform.parent = tempObj[l].transform ;
						Char.transform.localPosition = Vector3.zero;
						
					}
				}
				
					
					tempObj[l].transform.parent = CloneObjGroup.transform ;
					tempObj[l].transform.position = arrayobjs[i].Obj [l].transform.position;
					
		
			}
			
			if(stateSender != null)
			{
				for(int j =0;j<tempObj.Length;j++)
				{
					// The colour is parsed back from the ball's name, copied from its prefab, so
					// it also covers the balls replaced in group 1.
					stateSender.BallArrayIndex[i,j].color_val = int.Parse(tempObj[j].name.Split('_')[3]);
					
					if(Obj_Chars[j] == null)
						stateSender.BallArrayIndex[i,j].char_val = string.Empty;
					else
						stateSender.BallArrayIndex[i,j].char_val = Obj_Chars[j].name.Split('_')[3];

					// Repeats the slot exclusion above so the recorded char_val matches what is
					// shown.
					if((i == 0 && (j == 4 || j == 9 || j == 14)) || (i == 2 && (j == 0 || j == 5 || j == 10)))
					{
						string charVal = stateSender.BallArrayIndex[i,j].char_val;
						if(charVal.Equals("e") || charVal.Equals("f") || charVal.Equals("g") || charVal.Equals("h"))
							stateSender.BallArrayIndex[i,j].char_val = string.Empty;
					}
				}
				
				
			}
			
			
		}
		
		
	}
	
	void RandomSorting( GameObject[] ary ){   
		for( int i  = 0; i < ary.Length; ++i ){
			int x  = Random.Range(0, i+1);
			var tmp = ary[i];
			ary[i] = ary[x];
			ary[x] = tmp;
		}
	}
	
	
	/// <summary>
	/// Same in-place shuffle as RandomSorting, for ints.
	/// </summary>
	void RandomIndexSorting( int[] ary ){   
		for( int i  = 0; i < ary.Length; ++i ){
			int x  = Random.Range(0, i+1);
			var tmp = ary[i];
			ary[i] = ary[x];
			ary[x] = tmp;
		}
	}
	
	
	
	public Transform[] Card ;
	
	/// <summary>
	/// Moves the card for egg, hat, fan or gum one unit along z; other names change nothing. Card
	/// needs four entries.
	/// </summary>
	void PushZVal(string name)
	{
		switch (name)
		{
			
		case "egg":
			Card[0].transform.position = new Vector3(Card[0].transform.position.x,Card[0].transform.position.y,Card[0].transform.position.z+1.0f);;
			break;
		case "hat":
			Card[1].transform.position = new Vector3(Card[1].transform.position.x,Card[1].transform.position.y,Card[1].transform.position.z+1.0f);;
			break;
		case "fan":
			Card[2].transform.position = new Vector3(Card[2].transform.position.x,Card[2].transform.position.y,Card[2].transform.position.z+1.0f);;
			break;
		case "gum":
			Card[3].transform.position = new Vector3(Card[3].transform.position.x,Card[3].transform.position.y,Card[3].transform.position.z+1.0f);;
			break;
			
			
		}
	}
	
}
