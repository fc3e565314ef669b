/*
 * Moves this object each physics step until it passes a limit, then deactivates it. The vertical
 * mode moves down by objSpeed per second until y reaches −4.3; the horizontal mode moves left
 * until it has gone disableInter from its starting x. MoveEnable and MoveDisable pause and resume
 * the motion.
 */
using UnityEngine;

public class moveDownCloud_119C1 : MonoBehaviour
{
	public bool bVertical = true;		//垂直:true,	水準になる
	public float objSpeed = 0.5f;				//垂直の移動速度
	public float disableInter = 10.0f;					// 水準になり時の消える距離
	private float originPos = 0.0f;
	private bool bMove = true;

	// Use this for initialization
	void Start ()
	{
		// 水平に動く時
		if (bVertical == false) 
		{
			// Captured once in Start, so the horizontal limit is measured from the first position.
			originPos	= this.gameObject.transform.position.x;
		}
		else
		{
			originPos	= this.gameObject.transform.position.y;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void FixedUpdate()
	{
		// 移動するようだったら、落ちる
		if( bMove == true )
		{
			if( bVertical == true )
			{
				if( this.gameObject.transform.position.y > -4.3f )
				{
					// Inside FixedUpdate, Time.deltaTime returns the fixed step, so this stays
					// objSpeed units per second.
					this.gameObject.transform.position	-= new Vector3( 0.0f, objSpeed * Time.deltaTime, 0.0f );
				}
				else
				{
					this.gameObject.SetActive ( false );
				}
			}
			else	
			{
				if( this.gameObject.transform.position.x > originPos - disableInter )
				{
					this.gameObject.transform.position	-= new Vector3( objSpeed * Time.deltaTime, 0.0f, 0.0f );
				}
				else
				{
					this.gameObject.SetActive ( false );
				}
			}
		}
	}

	private void MoveEnable()
	{
		bMove = true;
	}

	private void MoveDisable()
	{
		bMove = false;
	}
}
