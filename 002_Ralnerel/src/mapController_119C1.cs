/*
 * Scrolls moveMap at mapSpeed units per second while bScroll is set, down along y or left along x
 * when bDirection is false. This object snaps back to moveMap1Pos when it enters a trigger named
 * Collider. Nothing in the class calls ScrollEnable, ScrollDisable or ScrollSpeedUp, which
 * SendMessage can reach.
 */
using UnityEngine;

public class mapController_119C1 : MonoBehaviour
{
	public bool bScroll = false;
	public bool bDirection = true;
	public float mapSpeed = 0.5f;

	public GameObject moveMap;
	public Transform moveMap1Pos;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( bScroll == true )
		{
			ScrollMap();
		}
	}

	void OnTriggerEnter( Collider other )
	{
		if (other.gameObject.name == "Collider" ) 
		{	
			this.gameObject.transform.position = moveMap1Pos.position;
		}
	}

	private void ScrollMap()				//並行移動
	{
		if( bDirection == true )
		{
			moveMap.transform.position -= new Vector3( 0, mapSpeed * Time.deltaTime, 0);
		}
		else
		{
			moveMap.transform.position -= new Vector3( mapSpeed * Time.deltaTime, 0 , 0);
		}
	}

	/// <summary>
	/// Adds rather than sets: two calls with 2.0 raise 0.5 to 4.5.
	/// </summary>
	private void ScrollSpeedUp( float speed ) 
	{
		mapSpeed += speed;
	}

	
	private void ScrollEnable()
	{
		bScroll = true;
	}

	private void ScrollDisable()
	{
		bScroll = false;
	}
}
