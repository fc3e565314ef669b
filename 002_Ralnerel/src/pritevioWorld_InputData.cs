/*
 * When enabled, writes one record pairing the selected dw_ID and episode name to the XML file
 * under Resources through XmlParser, then deactivates its own GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class pritevioWorld_InputData : MonoBehaviour {

	public enum dw_ID { BennyHome, BootsHome, PritevioHome };
	public string episodeName;
	public dw_ID id;
	
	string filename = "Assets/Resources/PritevioWorldData/PritevioWorldXmlData.xml";
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable ()
	{
		Writing();
	}
	
	void Writing()
	{
		if(episodeName != null)
		{
			List<MyObject> thisList = new List<MyObject>();
			thisList.Add(new MyObject((int)id, episodeName.ToString()));
			XmlParser.Write(thisList, filename, false, true, false);
		}
		
		// Runs even with no name, so every enable ends hidden.
		gameObject.SetActive(false);
	}
}
