/*
 * Replaces four named jack-o'-lantern objects with clones attached to four character transforms.
 * Start calls findPumpkin, which looks each lantern up by name and falls back to a _Debug-suffixed
 * name; it runs SetHierarchy only when all four are found. SetHierarchy clones each lantern and
 * drops the original to y = -100. It then parents, rotates, places and scales each clone where its
 * old pumpkin stood, and deactivates that old pumpkin.
 */
using UnityEngine;

[System.Serializable]
public class Chapter1_02_s210C1 : MonoBehaviour {
	
	/// <summary>
	/// These are the parents the clones are attached to in SetHierarchy. None may be null once all
	/// four lanterns are found, since each is dereferenced without a check.
	/// </summary>
	public Transform daisyHierarchy ;
	public Transform farmerHierarchy ;
	public Transform ticoHierarchy ;
	public Transform ghostHierarchy ;
	/// <summary>
	/// Each clone takes this object's world position, and this object is then deactivated.
	/// </summary>
	public GameObject daisyOldPumpkin ;
	public GameObject farmerOldPumpkin ;
	public GameObject ticoOldPumpkin ;
	public GameObject ghostOldPumpkin ;
	
	GameObject daisyPumpkin ;
	GameObject farmerPumpkin ;
	GameObject ticoPumpkin ;
	GameObject ghostPumpkin ;
	
	/// <summary>
	/// Holds the clones in the fixed order Daisy 0, Farmer 1, Tico 2, Ghost 3. The constructor
	/// sizes it to four before Start runs.
	/// </summary>
	GameObject[] clonePumpkin ;

	// Use this for initialization
	public virtual void Start () {
		findPumpkin() ;
	}
	public Chapter1_02_s210C1() {
		clonePumpkin = new GameObject[4] ;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void findPumpkin () {
		// GameObject.Find returns null when no active object has the name, and that null is what
		// makes the _Debug name be tried next.
		daisyPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Daisy" ) ;
		farmerPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Farmer" ) ;
		ticoPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Tico" ) ;
		ghostPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Ghost" ) ;
		if( daisyPumpkin == null )
			daisyPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Daisy_Debug" ) ;
		if( farmerPumpkin == null )
			farmerPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Farmer_Debug" ) ;
		if( ticoPumpkin == null )
			ticoPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Tico_Debug" ) ;
		if( ghostPumpkin == null )
			ghostPumpkin = GameObject.Find( "s210_jacko_lantern_s210_Ghost_Debug" ) ;
		// If any lantern is still missing, nothing is cloned or hidden, so the old pumpkins stay
		// active.
		if(daisyPumpkin != null && farmerPumpkin != null && ticoPumpkin != null && ghostPumpkin != null)
			SetHierarchy();
	}

	public virtual void SetHierarchy () {
		// Daisy
		clonePumpkin[0] =  Instantiate( daisyPumpkin, daisyPumpkin.transform.position, daisyPumpkin.transform.rotation ) as GameObject;
		var posisionYDaisy = -100;
		var djs = daisyPumpkin.transform.position;
		djs.y = posisionYDaisy;
		daisyPumpkin.transform.position = djs;

		// Farmer
		clonePumpkin[1] =  Instantiate( farmerPumpkin, farmerPumpkin.transform.position, farmerPumpkin.transform.rotation ) as GameObject;
		var posisionYFarmer = -100;
		var frm = farmerPumpkin.transform.position;
		frm.y = posisionYFarmer;
		farmerPumpkin.transform.position = frm;

		// Tico
		clonePumpkin[2] =  Instantiate( ticoPumpkin, ticoPumpkin.transform.position, ticoPumpkin.transform.rotation ) as GameObject;
		var posisionYTico = -100;
		var tco = ticoPumpkin.transform.position;
		tco.y = posisionYTico;
		ticoPumpkin.transform.position = tco;

		// Ghost
		clonePumpkin[3] =  Instantiate( ghostPumpkin, ghostPumpkin.transform.position, ghostPumpkin.transform.rotation ) as GameObject;
		var posisionYGhost = -100;
		var ghs = ghostPumpkin.transform.position;
		ghs.y = posisionYGhost;
		ghostPumpkin.transform.position = ghs;

		// Daisy
		clonePumpkin[0].transform.position = new Vector3( 0, 0, 0 ) ;
		clonePumpkin[0].transform.parent = daisyHierarchy.transform ;
		var rotationDaisy = new Vector3(355,300,314);
		var quatDaisy = clonePumpkin[0].transform.localRotation;
		// Quaternion is a struct too, so eulerAngles is set on a copy and the copy is written back
		// to localRotation.
		quatDaisy.eulerAngles = rotationDaisy;
		clonePumpkin[0].transform.localRotation = quatDaisy;
		clonePumpkin[0].transform.position = daisyOldPumpkin.transform.position ;
		daisyOldPumpkin.SetActive( false ) ;
		clonePumpkin[0].transform.localScale = new Vector3( 0.8f, 0.8f, 0.8f ) ;

		// Farmer
		clonePumpkin[1].transform.position = new Vector3( 0, 0, 0 ) ;
		clonePumpkin[1].transform.parent = farmerHierarchy.transform ;
		
		var rotationFarmer = new Vector3(350,280,340);
		var quatfarmer = clonePumpkin[1].transform.localRotation;
		quatfarmer.eulerAngles = rotationFarmer;
		clonePumpkin[1].transform.localRotation = quatfarmer;
		clonePumpkin[1].transform.position = farmerOldPumpkin.transform.position ;
		farmerOldPumpkin.SetActive( false ) ;
		clonePumpkin[1].transform.localScale = new Vector3( 0.8f, 0.8f, 0.8f ) ;

		// Tico
		clonePumpkin[2].transform.position = new Vector3( 0, 0, 0 ) ;
		clonePumpkin[2].transform.parent = ticoHierarchy.transform ;
		var rotationTico = new Vector3(0,270,0);
		var quatTico = clonePumpkin[2].transform.localRotation;
		quatTico.eulerAngles = rotationTico;
		clonePumpkin[2].transform.localRotation = quatTico;
		clonePumpkin[2].transform.position = ticoOldPumpkin.transform.position ;
		ticoOldPumpkin.SetActive( false ) ;
		clonePumpkin[2].transform.localScale = new Vector3( 0.8f, 0.8f, 0.8f ) ;

		// Ghost
		clonePumpkin[3].transform.position = new Vector3( 0, 0, 0 ) ;
		clonePumpkin[3].transform.parent = ghostHierarchy.transform ;
		var rotationGhost = new Vector3(340,0,0);
		var quatGhost = clonePumpkin[3].transform.localRotation;
		quatGhost.eulerAngles = rotationGhost;
		clonePumpkin[3].transform.localRotation = quatGhost;
		clonePumpkin[3].transform.position = ghostOldPumpkin.transform.position ;
		ghostOldPumpkin.SetActive( false ) ;
		clonePumpkin[3].transform.localScale = new Vector3( 0.6f, 0.6f, 0.6f ) ;
	}

	public virtual void Main(){}
}
