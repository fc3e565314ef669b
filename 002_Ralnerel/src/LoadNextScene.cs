using UnityEngine;

public class LoadNextScene : MonoBehaviour {
	public string nextSceneName;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Called by message; nextSceneName must name a scene included in the build.
	/// </summary>
	void LoadScene()
	{
		Application.LoadLevel(nextSceneName);
	}
}
