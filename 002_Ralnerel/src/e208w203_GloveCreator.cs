/*
 * Lays out gloves on a grid of 5 columns by 3 rows for a colour-matching round. SetIndex fixes the
 * target type and the order of the other types. For the first guideCount rounds, Create places a
 * single target glove; after that it places a random set of columns that mix target and other
 * types, telling each glove whether it is correct. Each used column is packed into createPosIndex
 * as row*10+type. Gloves call back SuccessStep, FailStep and RemoveTarget. When the successes
 * equal the correct gloves, the round sinks and Create runs again after 2.5 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class e208w203_GloveCreator : MonoBehaviour {
	public GameObject[] glovesType;
	public Transform basicTransform;
	public Vector3 intervalPos;
	public GameObject controller;
	
	private List<GameObject> createClones = new List<GameObject>();
	private GameObject[] createGloveClones;
	
	public int createCount;
	public int guideCount = 1;
	private int selectColor;
	
	/// <summary>
	/// The tens digit is the row (0–2) and the units digit is the glove type, so 23 means row 2,
	/// type 3. The encoding holds only while there are fewer than ten glove types.
	/// </summary>
	private int[] createPosIndex;
	private bool[] bCreateGloves;
	
	private int[] gloveTypeIndex;
	
	private bool bCorrectAnswer;
	private int correctCreateCount;
	private int successCount;
	// Use this for initialization
	void Start () {
		// All three arrays have five entries, one per column, which matches Random.Range(0, 5) in
		// Create.
		createPosIndex = new int[5];
		bCreateGloves = new bool[5];
		createGloveClones = new GameObject[5];
		ResetArrayData();
	}
	void SetIndex(int index)
	{
		selectColor = index;
		// Entry 0 is the target type and the remaining entries list the other types in order. With
		// 4 types and selectColor 2, the array is [2,0,1,3].
		gloveTypeIndex = new int[glovesType.Length];
		
		for(int i=0; i<gloveTypeIndex.Length; i++)
		{
			if(i == 0)
			{
				gloveTypeIndex[i] = selectColor;
			}
			else 
			{
				if(i <= selectColor)
					gloveTypeIndex[i] = i - 1;
				else
					gloveTypeIndex[i] = i;
			}
		}
	}
	void Create()
	{
		GameObject gloveClone;
		Vector3 createPos;
		// In a guide round, one target glove goes to a random cell. Setting correctCreateCount to
		// 1 means a single success ends the round.
		if(createCount < guideCount)
		{
			int p_pos_x = Random.Range(0, 5);
			int p_pos_y = Random.Range(0, 3);
			
			createPos = basicTransform.position;
			createPos += basicTransform.right * intervalPos.x * p_pos_x;
			createPos += basicTransform.up * intervalPos.y * p_pos_y;
			// Forward is scaled by the row just as up is, so each higher row also sits
			// intervalPos.z further forward.
			createPos += basicTransform.forward * intervalPos.z * p_pos_y;
			
			gloveClone = Instantiate(glovesType[selectColor], createPos, glovesType[selectColor].transform.rotation) as GameObject;
			gloveClone.SetActive(true);
			gloveClone.SendMessage("MoveUp", SendMessageOptions.DontRequireReceiver);
			gloveClone.SendMessage("SetGloveCorrectInfo", true, SendMessageOptions.DontRequireReceiver);
			bCreateGloves[p_pos_x] = true;
			createPosIndex[p_pos_x] = p_pos_y * 10 + selectColor;
			correctCreateCount = 1;
			createGloveClones[p_pos_x] = gloveClone;
		}
		else
		{
			SetRandomArrange();
			for(int i=0; i<createPosIndex.Length; i++)
			{
				if(bCreateGloves[i])
				{
					createPos = basicTransform.position;
					createPos += basicTransform.right * intervalPos.x * i;
					createPos += basicTransform.up * intervalPos.y * (createPosIndex[i]/10);
					createPos += basicTransform.forward * intervalPos.z * (createPosIndex[i]/10);
					int p_index = createPosIndex[i]%10;
					// Every glove uses the target template's rotation, whatever its type.
					gloveClone = Instantiate(glovesType[p_index], createPos, glovesType[selectColor].transform.rotation) as GameObject;
					gloveClone.SetActive(true);
					if(p_index == selectColor)
						gloveClone.SendMessage("SetGloveCorrectInfo", true, SendMessageOptions.DontRequireReceiver);
					else
						gloveClone.SendMessage("SetGloveCorrectInfo", false, SendMessageOptions.DontRequireReceiver);
					gloveClone.SendMessage("MoveUp", SendMessageOptions.DontRequireReceiver);
					createGloveClones[i] = gloveClone;
				}
			}
		}
		createCount++;
	}
	/// <summary>
	/// Each column is kept on a coin flip, with row 0–2 stored in the tens digit. The i-3 &gt;=
	/// count test forces column 3 if nothing is kept yet and column 4 if at most one is kept, so at
	/// least two columns are used.
	/// </summary>
	void SetRandomArrange()
	{
		int count = 0;
		for(int i=0; i<createPosIndex.Length; i++)
		{
			int p_check = Random.Range(0, 2);
			if(p_check == 0 || i-3 >= count)
			{
				bCreateGloves[i] = true;	
				createPosIndex[i] = Random.Range(0, 3);
				createPosIndex[i] *= 10;
				count++;
			}
		}
		int correct_check = 0;
		for(int i=0; i<createPosIndex.Length; i++)
		{
			if(bCreateGloves[i])
			{
				// The last used column is forced to the target type if no correct glove has been
				// placed yet, so every round has at least one. This relies on OneStepEnd having
				// reset correctCreateCount to 0.
				if(Random.Range(0, 2) == 0 || (correct_check == count-1 && correctCreateCount == 0))
				{
					createPosIndex[i] += gloveTypeIndex[0];
					correctCreateCount++;
				}
				else
				{
					// The range starts at 1, so this branch never picks the target type.
					createPosIndex[i] += gloveTypeIndex[Random.Range(1, gloveTypeIndex.Length)];
				}
				correct_check++;
			}
		}
	}
	void ResetArrayData()
	{
		for(int i=0; i<bCreateGloves.Length; i++)
		{
			bCreateGloves[i] = false;
		}
		for(int i=0; i<createPosIndex.Length; i++)
		{
			createPosIndex[i] = 0;
		}
	}
	/// <summary>
	/// Each live glove is sent MoveDown, and its RemoveTarget callback destroys it after it sinks.
	/// The counters and column data are reset so the next Create starts empty.
	/// </summary>
	void OneStepEnd()
	{
		successCount = 0;
		correctCreateCount = 0;
		for(int i=0; i<createGloveClones.Length; i++)
		{
			if(createGloveClones[i] != null)
			{
				createGloveClones[i].SendMessage("MoveDown", SendMessageOptions.DontRequireReceiver);
			}
		}
		ResetArrayData();
	}
	/// <summary>
	/// Matching is by reference, and the slot is cleared before Destroy so later lookups see null.
	/// </summary>
	void RemoveTarget(GameObject target)
	{
		for(int i=0; i<createGloveClones.Length; i++)
		{
			if(createGloveClones[i] == target)
			{
				GameObject tempObj = createGloveClones[i];
				createGloveClones[i] = null;
				Destroy(tempObj);
			}
		}
	}
	void SuccessStep()
	{
		successCount++;
		// With three correct gloves, the third SuccessStep ends the round and schedules the next
		// Create.
		if(successCount == correctCreateCount)
		{
			OneStepEnd();
			Invoke("Create", 2.5f);
		}
		// The controller hears about every success, including the one that ends the round.
		controller.SendMessage("SetSuccessStep", SendMessageOptions.DontRequireReceiver);
	}
	void FailStep()
	{
		controller.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);
	}
	void ResetThrowIndex(int index)
	{
		bCreateGloves[index] = false;
		createPosIndex[index] = 0;
	}
	public bool isCreateGloves(int index)
	{
		return bCreateGloves[index];
	}
	/// <summary>
	/// This returns the live array rather than a copy, so the caller sees later changes and its
	/// writes land in this component.
	/// </summary>
	public int[] GetRandomArrayData()
	{
		return createPosIndex;
	}
	public GameObject GetGloveClone(int index)
	{
		return createGloveClones[index];
	}
	
}
