using UnityEngine;
using System.Collections;

public class JellyBeanDroper : MonoBehaviour 
{	
	public AudioSource Snd_Drop;

	// Use this for initialization
	
	
	void Start() 
	{
	}
	
	public float dropDelay;
	
	public GameObject tubeBean;
	
	int i = 0;
	
	/// <summary>
	/// Drops each child bean in turn and removes the first remaining bean from tubeBean, so tubeBean
	/// needs at least as many children as this object.
	/// </summary>
	IEnumerator startDrop()
	{
		foreach (Transform child in transform) 
		{
		    child.gameObject.SetActive(true);
			
			child.rigidbody.useGravity = true;
			
			Destroy(tubeBean.transform.GetChild(0).gameObject);
		
			++i;
			
			yield return new WaitForSeconds(dropDelay);
			
			Snd_Drop.Play();
	 	}
		
		// i only counts the drops; it starts again from 0 for the next trigger.
		i = 0;
	}
	
	
	public void dropTrigger()
	{
		StartCoroutine(startDrop());
	}
	
	// Update is called once per frame
	void Update() 
	{
	}
}
