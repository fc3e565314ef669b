/*
 * Turns records read from the XML file under Resources through XmlParser into labelled copies of
 * the ItemList template under ItemListParent. LocalReader adds one per record; CreateItem adds
 * only records matching an id, sets the title from the name saved by SaveCurrentLocationName, and
 * then repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class pritevioWorld_XML_Data : MonoBehaviour {

	public GameObject ItemList;
	public GameObject ItemListParent;
	public GameObject titleLabel;
	string	currentLocationName;
	string filename = "Assets/Resources/PritevioWorldData/PritevioWorldXmlData.xml";
		
	// Use this for initialization
	void Start () {
	}
	
	void SetIcon()
	{
		
	}
	void LocalReader()
	{
		// This path is relative to Resources and has no extension, unlike the full path used for
		// writing.
		List<MyObject> thisList = XmlParser.Read<MyObject>("PritevioWorldData/PritevioWorldXmlData", false, false);
		
		foreach(MyObject m in thisList)
		{
			GameObject clone = Instantiate(ItemList, new Vector3(0.0f,0.0f ,0), Quaternion.identity) as GameObject;
			clone.SetActive(true);
			clone.transform.parent = ItemListParent.transform;
			// Keeps x and y from the reparenting and zeroes only local z.
			clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0);
			clone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			clone.GetComponentInChildren<UILabel>().text = m.epName.ToString() ;
		}
	}
	
	void SaveCurrentLocationName(string s)
	{
		currentLocationName = s;
	}
	void CreateItem(int id)
	{
		List<MyObject> thisList = XmlParser.Read<MyObject>("PritevioWorldData/PritevioWorldXmlData", false, false);
		
		foreach(MyObject m in thisList)
		{
			if(m.myID == id)
			{
				GameObject clone = Instantiate(ItemList, new Vector3(0.0f,0.0f ,0), Quaternion.identity) as GameObject;
				clone.SetActive(true);
				clone.transform.parent = ItemListParent.transform;
				clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0);
				clone.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				clone.GetComponentInChildren<UILabel>().text = m.epName.ToString() ;
			
			
				// The title only changes once a name was saved; otherwise the label is left as it
				// is.
				if(currentLocationName != null)
				{
					titleLabel.GetComponent<UILabel>().text = currentLocationName.ToString();
				}
			}
		}
		
		// Repositions once after all clones are added, even when none matched.
		ItemListParent.GetComponentInChildren<UIGrid>().Reposition();
	}
}
