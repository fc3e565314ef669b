/*
 * Shows one of a set of number objects at a time, with iTween entrance and exit animations and an
 * optional sound and effect. Start copies the first object's scale and position as the defaults
 * that all objects share. ShowNumber places the chosen object at vCurrentPosition and hides every
 * other one. Hiding tweens each active object away, and HideComplete then restores the defaults
 * and deactivates it. StrongNumber and NormalNumber enlarge the shown number and bring it back;
 * both read nCurrentNumber, so a number must be shown first.
 */
using UnityEngine;

public class EP230_C3_Numbers : MonoBehaviour {

	public GameObject SE_Appear;
	public GameObject Eff_Number;
	
	public GameObject[] CountNumber_Array;
	/// <summary>
	/// One-based number currently shown, or 0 when none is shown; the index into CountNumber_Array
	/// is this value minus one.
	/// </summary>
	public int nCurrentNumber = 0;
	
	/// <summary>
	/// Shared by all number objects and taken from element 0 in Start; it stays a zero vector if
	/// the array is empty.
	/// </summary>
	private Vector3 vDefaultScale = new Vector3();
	private Vector3 vDefaultPosition = new Vector3();
	
	private Vector3 vCurrentPosition = new Vector3();
	
	public float fMaxScaleRate = 1.5f;
	public float fScaleTime = 0.5f;
	// Use this for initialization
	void Start () {
		if(CountNumber_Array.Length > 0)
		{
			vDefaultScale = CountNumber_Array[0].transform.localScale;
			vDefaultPosition = CountNumber_Array[0].transform.position;
			vCurrentPosition = vDefaultPosition;
		}
	}
	
	//-------------------
	// Number Object₩ų Č░ĒŅČß ģķĩōĩ«ĩČ ŋŲÄŋ
	//-------------------
	public void SetCurrentPosition(Vector3 currentPosition)
	{
		// Only x is taken from the argument, while y and z stay at the default. For example, a
		// default of (0, 2, 5) and an argument of (3, 9, 9) give (3, 2, 5).
		vCurrentPosition = new Vector3(currentPosition.x, vDefaultPosition.y, vDefaultPosition.z);
	}
	
	//-------------------
	// Show Number
	//-------------------
	public void ShowNumber(int number)
	{
		// Accepts 1 to Length: with five objects, 3 shows index 2, while 0 or 6 only logs.
		if(number <= CountNumber_Array.Length && number > 0)
		{
			int nArrayIndex = number - 1;
			
			if(SE_Appear != null)
			{
				SE_Appear.audio.Play();	
			}
			
			CountNumber_Array[nArrayIndex].SetActive(true);
			// Scale and position are reset before tweening, so an object left shrunk or moved by
			// an unfinished hide starts from the default size at the current position.
			CountNumber_Array[nArrayIndex].transform.localScale = vDefaultScale;
			CountNumber_Array[nArrayIndex].transform.position = vCurrentPosition;
			
			//Ļ֝·ķ ČĻ°æ Āý―Ã ŋŲÄŋ
			if(Eff_Number != null)
			{
				// The effect is spawned before the tweens below run, so it sits at the final
				// position rather than at the start of the rise.
				GameObject newObj = Instantiate(Eff_Number, CountNumber_Array[nArrayIndex].transform.position, CountNumber_Array[nArrayIndex].transform.rotation) as GameObject;
				newObj.SetActive(true);
			}
			
			//ĀÔÃĨ ïÃö Āý―Ã ŋŲÄŋ
			iTween.MoveFrom(CountNumber_Array[nArrayIndex], iTween.Hash("y",  CountNumber_Array[nArrayIndex].transform.position.y - 0.5f, "time", 0.5f));
			iTween.RotateFrom(CountNumber_Array[nArrayIndex], iTween.Hash("y",  90f, "time", 1f));
			
			
			for(int i = 0; i<CountNumber_Array.Length; i++)
			{
				if(nArrayIndex != i)
				{
					HideNumberAction(i);
				}
			}
			nCurrentNumber = number;
		}
		else
		{
			Debug.Log("wrong Number");
		}
	}
	
	//-------------------
	// Hide Number
	//-------------------
	public void HideNumber()
	{
		//ŋŽ¶Ž ķÁ°Ąïö Hide Í

		for(int i = 0; i<CountNumber_Array.Length; i++)
		{
			HideNumberAction(i);
		}
		nCurrentNumber = 0;
	}
	
	private void HideNumberAction(int number)
	{
		// Inactive objects are skipped, so HideComplete only runs for objects that were visible;
		// the parameter is an array index, not a one-based number.
		if(CountNumber_Array[number].activeSelf == true)
		{
			iTween.MoveTo(CountNumber_Array[number], iTween.Hash("y",  CountNumber_Array[number].transform.position.y - 0.5f, "time", 0.5f));
			// When the 0.5 s shrink ends, iTween calls HideComplete on this component with the
			// same index.
			iTween.ScaleTo(CountNumber_Array[number], iTween.Hash("scale", new Vector3(0,0,0), "time", 0.5f, "oncomplete", "HideComplete", "oncompletetarget", gameObject, "oncompleteparams", number));

		}
		
	}
	
	//-------------------
	// Hide Number Complete -> Set Default
	//-------------------
	void HideComplete(int nIndex)
	{
		// When no number is shown, any position set by SetCurrentPosition is dropped here, so it has
		// to be set again before the next ShowNumber.
		if(nCurrentNumber == 0)
		{
			vCurrentPosition = vDefaultPosition;
		}

		CountNumber_Array[nIndex].transform.localScale = vDefaultScale;
		CountNumber_Array[nIndex].transform.position = vDefaultPosition;
		
		CountNumber_Array[nIndex].SetActive(false);
	}
	
	//-------------------
	// ĀüĮŲ Number¸Ķ Ä§»įČ­
	//-------------------
	public void StrongNumber()
	{
		// Assumes a number is shown: with nCurrentNumber at 0 the index is -1 and the array access
		// throws.
		int nArrayIndex = nCurrentNumber - 1;
		
		iTween.MoveTo(CountNumber_Array[nArrayIndex], transform.position, fScaleTime);
		// Moves the number to this component's own position and scales it up; for example, a
		// default scale of 1 with a rate of 1.5 ends at 1.5.
		iTween.ScaleTo(CountNumber_Array[nArrayIndex], iTween.Hash("scale", vDefaultScale * fMaxScaleRate, "time", fScaleTime));
	}
	
	//-------------------
	// ĀüĮŲ Number Æėļâ ŧóÅÂ―Ã Multi¸Ķ -> Single
	//-------------------
	public void NormalNumber()
	{
		int nArrayIndex = nCurrentNumber - 1;
		
		// Undoes StrongNumber over the same fScaleTime.
		iTween.MoveTo(CountNumber_Array[nArrayIndex], vCurrentPosition, fScaleTime);
		iTween.ScaleTo(CountNumber_Array[nArrayIndex], iTween.Hash("scale", vDefaultScale, "time", fScaleTime));
		
	}
}
