/*
 * Picks one of twelve letters at random and builds the key objects that show it. Start collects
 * and shuffles the other eleven indexes and clones the chosen letter under selectedKey. It then
 * fills both key groups with the chosen letter at posRandIndex and decoys elsewhere. Finally it
 * activates the large version of the chosen letter. GameController_Re203C4 reads
 * selectedAlphbatIndex as the correct answer.
 */
using UnityEngine;

public class gold_door_random : MonoBehaviour {
	public GameObject[] LargeAlphabetGroup;
	public GameObject[] alphabetGroup;
	public GameObject[] selecteTarget_Keys;
	public GameObject[] selecteViewTarget_Keys;
	public GameObject selectedKey;
	public GameObject[] dialog_alphabet;
	public int selectedAlphbatIndex;
	private int posRandIndex;

	private int[] unselectedIndexs ;
	
	private int counter=0;
	// Use this for initialization
	void Start () {

		 unselectedIndexs= new int[11];

		// Integer ranges exclude the maximum, so the letter is 0 to 11 and the correct slot is 0
		// to 2.
		selectedAlphbatIndex = Random.Range(0,12);
		posRandIndex = Random.Range(0,3);

		// counter starts at 0 and is never reset, so this fill expects Start to run once.
		for(int i=0; i<12; i++) {
			if(i!=selectedAlphbatIndex){
				unselectedIndexs[counter] = i;
				counter++;
			}
		}

		RandomSorting(unselectedIndexs);

		currectKeyMaker(selectedKey);
		randKeysMaker(selecteTarget_Keys);
		randKeysMaker(selecteViewTarget_Keys);
		LargeAlphabetGroup[selectedAlphbatIndex].SetActive(true);
	}

	public void RandomSorting (int[] ary) {
		for (int i=ary.Length-1; i>0; i--) {
			// r may equal i, so an element can stay in place.
			int r = Random.Range(0,i+1);
			int tmp = ary[i];
			ary [i] = ary [r];
			ary [r] = tmp;
		}
	}
	
	public void currectKeyMaker (GameObject currectkey){
		 GameObject clone = Instantiate(alphabetGroup[selectedAlphbatIndex]) as GameObject;

		clone.transform.parent = currectkey.transform;

		clone.transform.localPosition = new Vector3(-0.008f , 0f,0f);

		// Copying the prefab name keeps Unity's "(Clone)" suffix off, so name-based checks see the
		// prefab's name.
		clone.name = alphabetGroup[selectedAlphbatIndex].name;

		// Scale rule, repeated in randKeysMaker: letters 0 and 2 use 0.13, letters 1 and 3 use
		// 0.1, and index 4 and above use 1.
		if (selectedAlphbatIndex<4){
			if (selectedAlphbatIndex == 0){
				clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
			}else if(selectedAlphbatIndex == 2){
				clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
			}else{
				clone.transform.localScale=new  Vector3(0.1f,0.1f,0.1f);
			}	
		}else{
			clone.transform.localScale=new  Vector3(1f,1f,1f);
		}


		clone.SetActive(true);
	}


	public void randKeysMaker(GameObject[] keyGroups){
		// Both groups need as many slots as selecteTarget_Keys. Decoys use unselectedIndexs[i], so
		// the entry at posRandIndex is skipped and both groups get the same layout.
		for (int i = 0 ; i < selecteTarget_Keys.Length; i++){
			if(i==posRandIndex){
				GameObject clone = Instantiate(alphabetGroup[selectedAlphbatIndex]) as GameObject;
				
				clone.transform.parent = keyGroups[i].transform;
				
				clone.transform.localPosition = new Vector3(-0.1f , 0f,0f);

				clone.name = alphabetGroup[selectedAlphbatIndex].name;
				
				if (selectedAlphbatIndex<4){
					if (selectedAlphbatIndex == 0){
						clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
					}else if(selectedAlphbatIndex == 2){
						clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
					}else{
						clone.transform.localScale=new  Vector3(0.1f,0.1f,0.1f);
					}	
				}else{
					clone.transform.localScale=new  Vector3(1f,1f,1f);
				}
				

				clone.SetActive(true);
			}

			else{
				GameObject clone = Instantiate(alphabetGroup[unselectedIndexs[i]]) as GameObject;
				
				clone.transform.parent = keyGroups[i].transform;
				
				clone.name = alphabetGroup[unselectedIndexs[i]].name;

				clone.transform.localPosition = new Vector3(-0.1f , 0f,0f);
				
				if (unselectedIndexs[i]<4){
					if (unselectedIndexs[i] == 0){
						clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
					}else if(unselectedIndexs[i] == 2){
						clone.transform.localScale=new  Vector3(0.13f,0.13f,0.13f);
						}else{
						clone.transform.localScale=new  Vector3(0.1f,0.1f,0.1f);
						}	
				}else{
					clone.transform.localScale=new  Vector3(1f,1f,1f);
				}
				
				
				clone.SetActive(true);
			}
		}

	}
	

	void dialogAlphabet(){

		dialog_alphabet[selectedAlphbatIndex].SetActive(true);
	}
}
