/*
 * Restores the saved dress and headband choice at Start by switching on one object from each
 * array, based on two PlayerPrefs integers.
 */
using UnityEngine;

[System.Serializable]
public class Chapter1_PritevioPutOn_s210C1 : MonoBehaviour {

	public GameObject[] dress ;
	public GameObject[] headband ;

	// Use this for initialization
	public virtual void Start () {
		ReStorePutOn() ;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void ReStorePutOn () {
		// A missing key is first stored as 1, so a fresh install shows entry 0. Values 0 or 1
		// select entry 0, 2 selects entry 1, and any other value activates nothing.
		if( ! PlayerPrefs.HasKey( "S210C0_SelectDress" ) )
			PlayerPrefs.SetInt( "S210C0_SelectDress", 1 ) ;
		var iSelectDress = PlayerPrefs.GetInt( "S210C0_SelectDress" ) ;
		if( iSelectDress == 0 || iSelectDress == 1 )
			dress[0].SetActive( true ) ;
		else if( iSelectDress == 2 )
			dress[1].SetActive( true ) ;

		if( ! PlayerPrefs.HasKey( "S210C0_SelectHeadband" ) )
			PlayerPrefs.SetInt( "S210C0_SelectHeadband", 1 ) ;
		var iSelectHeadband = PlayerPrefs.GetInt( "S210C0_SelectHeadband" ) ;
		if( iSelectHeadband == 0 || iSelectHeadband == 1 )
			headband[0].SetActive( true ) ;
		else if( iSelectHeadband == 2 )
			headband[1].SetActive( true ) ;
	}

	public virtual void Main(){}
}
