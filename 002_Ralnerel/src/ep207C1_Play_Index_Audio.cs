using UnityEngine;

public class ep207C1_Play_Index_Audio : MonoBehaviour {

	public int index;
	public AudioSource[] audioSource;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// index must lie inside audioSource, or this throws.
	/// </summary>
	void ActionStart()
	{
		audioSource[index].Play();
	}
	
	void SetIndex(int input_index)
	{
		index = input_index;
	}
}
