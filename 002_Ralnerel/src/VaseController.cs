using UnityEngine;

/// <summary>
/// Binds the vase object kept across scenes and sets its slide-in positions for this scene.
/// </summary>
public class VaseController : MonoBehaviour {

	public GameObject VaseObject;
	public Vase_e108 scriptVase;
	public Vector3 posVaseOrg = Vector3.zero;
	public Vector3 posVaseStart = Vector3.zero;
	public Vector3 posVaseEnd = Vector3.zero;
	public Vector3 posVaseMovePoint = Vector3.zero;
	public float MoveX_Gap = 2f;

	// Use this for initialization
	void Start () {
		FindVaseObject();
	}
	
	// Update is called once per frame
	void Update () {

	}

/// <summary>
/// Finds the vase object.
/// </summary>
/// <returns><c>true</c>, if vase object was found, <c>false</c> otherwise.</returns>
	private bool FindVaseObject()
	{
		if(VaseObject == null)
		{
			GameObject objectVase = null;
			objectVase = GameObject.Find("VaseObject");
			// Only found when an earlier scene created and kept the vase; otherwise this scene
			// runs without it.
			if(objectVase != null)								// 초기 Title씬에서의 Object Caching 이네..
			{
				VaseObject = objectVase;
				Debug.Log("VaseController :: VaseObject Finded....");
			
				return true;
			}
			else												// 초기 Title씬 그리고 이후 AllIDB씬으로 넘어가기 전..
			{
				Debug.Log("VaseController :: VaseObject not Finded....");
				
				return false;
			}
		}
		
		return true;
	}

/// <summary>
/// Lives the object.									Vase E108 을 상속받은 Script가 지속되다..
/// </summary>
	private void LiveObject()
	{
		if(VaseObject != null)
		{
			Debug.Log("LiveObject :: DontDestroyOnLoad....");
			VaseObject.tag = "DontDestroyObject";
			DontDestroyOnLoad(VaseObject);
		}
		else
		{
			Debug.Log("LiveObject :: VaseObject is Null Object....");
		}
	}

/// <summary>
/// Sets the vase object.
/// </summary>
/// <returns><c>true</c>, if vase object was seted, <c>false</c> otherwise.</returns>
	public bool SetVaseObject()										// 초기 Title씬에서 e108_game2 씬 뒤돌아보기 위한 
	{
		Debug.Log("SetVaseObject :: start....");
		if(FindVaseObject())
		{
			scriptVase = VaseObject.GetComponent<Vase_e108>();
			
			if(scriptVase != null)
			{	
				Debug.Log("SetVaseObject :: Vase is Live~~~~~~~~~~~~~~~");
				
				posVaseOrg = scriptVase.transform.position;
				// Start and end are offset by MoveX_Gap either side of the original x, e.g. x=0
				// and gap 2 gives start 2 and end -2.
				posVaseEnd = posVaseStart = posVaseOrg;
				// Requires VaseEFGs to hold at least two entries.
				posVaseMovePoint = scriptVase.VaseEFGs[1].transform.position;
				
				posVaseStart.x += MoveX_Gap;
				scriptVase.transform.position = posVaseStart;
				
				posVaseEnd.x -= MoveX_Gap;
				
				scriptVase.ActiveFlowers(false);
				scriptVase.ActiveVaseCollider(); 
				
				return true;
			}
		}
		
		return false;
	}
}
