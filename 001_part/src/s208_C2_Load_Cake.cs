/*
 * Rebuilds the cake chosen in the cake game from its PlayerPrefs keys, reading shape, cream, syrup
 * and fruit each on its own. A missing key falls back to shape 0 or to the first model set of that
 * part. With isAutoLoad set, Start loads at once; otherwise LoadCake must be called from
 * elsewhere. Models are only turned on here, never off.
 */
using UnityEngine;

[System.Serializable]
public class s208_C2_Load_Cake : MonoBehaviour {
	
	/// <summary>
	/// When false, nothing is shown until LoadCake is called.
	/// </summary>
	public bool isAutoLoad;
	
	public GameObject[] cake_Shape;
	public GameObject[] cake_Cream01;
	public  GameObject[] cake_Cream02;
	public  GameObject[] cake_Cream03;
	
	public  GameObject[] cake_Syrup01;
	public  GameObject[] cake_Syrup02;
	public  GameObject[] cake_Syrup03;
		
	
	public  GameObject[] cake_Fruit01;
	public  GameObject[] cake_Fruit02;
	public  GameObject[] cake_Fruit03;
	
	
	
	
	// Use this for initialization
	void Start () {
		if(isAutoLoad)
		LoadCake();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//하나씩 분기해서 읽어들인다.
	public  void LoadCake ()
	{	
		// The saved value is used directly as the index into cake_Shape.
		if(PlayerPrefs.HasKey("s208C2_Cake_Shape"))
			cake_Shape[PlayerPrefs.GetInt("s208C2_Cake_Shape")].SetActive(true);
		else
			cake_Shape[0].SetActive(true);
		
		
		
		
		
		if(PlayerPrefs.HasKey("s208C2_Cake_Cream"))
		{
			int typeID = PlayerPrefs.GetInt("s208C2_Cake_Cream");
			// A saved value other than 0, 1 or 2 turns on no cream models.
			switch (typeID)
			{
			case 0:
					
				foreach (GameObject nowObject in cake_Cream01) 
				{	
					nowObject.SetActive(true);
				}
			
				break;
					
				case 1:

				foreach (GameObject nowObject in cake_Cream02) 
				{	
					nowObject.SetActive(true);
				}

				break;
					
				case 2:
						
				foreach (GameObject nowObject in cake_Cream03) 
				{	
					nowObject.SetActive(true);
				}

				break;


			}
		}
		else
		foreach (GameObject nowObject in cake_Cream01) 
		{	
			// With no saved cream, the first cream set is shown.
			nowObject.SetActive(true);

		}
		
		
		
		
		
		
		
		if(PlayerPrefs.HasKey("s208C2_Cake_Syrup"))
		{
			// Syrup follows the same rule: 0 to 2 pick a set, any other value shows none.
			int typeID = PlayerPrefs.GetInt("s208C2_Cake_Syrup");
			switch (typeID)
			{
					
				case 0:
						
					foreach (GameObject nowObject in cake_Syrup01) 
					{	
						nowObject.SetActive(true); 
					}
			
					break;
					
				case 1:
					
					foreach (GameObject nowObject in cake_Syrup02) 
					{	
						nowObject.SetActive(true); 
					}

					break;
					
				case 2:
						
					foreach (GameObject nowObject in cake_Syrup03) 
					{	
						nowObject.SetActive(true);	
					}

					break;
				
				
			}
		}
		else
		foreach (GameObject nowObject in cake_Syrup01) 
		{	
			nowObject.SetActive(true); 
		}
		
		
		
		
		
		
		if(PlayerPrefs.HasKey("s208C2_Cake_Fruit"))
		{
			// Saved fruit IDs 0, 1 and 2 select Fruit01, Fruit02 and Fruit03, the same IDs the
			// cake game stores for kiwi, orange and strawberry.
			int typeID = PlayerPrefs.GetInt("s208C2_Cake_Fruit");
			switch (typeID)
			{
			case 0:
					
				foreach (GameObject nowObject in cake_Fruit01) 
				{	
					nowObject.SetActive(true);
				}
			
				break;
					
				case 1:
					
				foreach (GameObject nowObject in cake_Fruit02) 
				{	
					nowObject.SetActive(true);	
				}

				break;
					
				case 2:
						
				foreach (GameObject nowObject in cake_Fruit03) 
				{	
					nowObject.SetActive(true);	
				}

				break;
				
				
			}
		}
		else
		foreach (GameObject nowObject in cake_Fruit01) 
		{	
			nowObject.SetActive(true);	
		}
	}
	
	// Main Function
	public void Main(){}
}
