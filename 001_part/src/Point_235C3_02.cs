using UnityEngine;

[System.Serializable]
public class Point_235C3_02 : MonoBehaviour
{
	
	/// <summary>
	/// Exit path handed to the penguin placed here; each element needs an OutPoint_235C3_02.
	/// </summary>
	public Transform[] outPathPoint; 
	public float outTime; 
	public GameObject myPenguin; 
	
	// Use this for initialization
	virtual public void Start ()
	{
	
	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
	
	}
	
	virtual public void SetPenguin (GameObject go)
	{
		myPenguin = go; 
	}
	
	virtual public Transform [] GetPathPoint ()
	{
		return 	outPathPoint; 
	}
	
	virtual public void Main ()
	{
		
	}
}
