/*
 * Steps a watermelon and its two split halves through preset poses, one pose per call.
 * Moving_Watermelon, Split_Watermelon_0 and Split_Watermelon_1 each keep their own counter, snap
 * their object to the next Transform's position, tween its rotation to that Transform's rotation,
 * play an optional sound and advance the counter, logging and doing nothing once the poses run
 * out.
 */
using UnityEngine;

public class WatermelonCon_003_c1 : MonoBehaviour {
	
	public GameObject		watermelon;
	public GameObject[]		split_watermelon = new GameObject[2];
	public GameObject		soundFruits;
	public GameObject[]		soundFruits_split = new GameObject[2];

	public Transform[]		trans_watermelon;
	public float[]			tweenTime_watermelon;

	private int				moveState;
	private bool			isSplited;

	public Transform[]		trans_split_watermelon_0;
	public float[]			tweenTime_split_watermelon_0;

	public Transform[]		trans_split_watermelon_1;
	public float[]			tweenTime_split_watermelon_1;

	private int[]			moveState_split = new int[2];

	void Start () 
	{
		moveState = 0;
		isSplited = false;
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// tweenTime_watermelon is read at the same index as trans_watermelon, so it needs at least as
	/// many entries; with three poses the fourth call only logs.
	/// </summary>
	void Moving_Watermelon()
	{
		if( moveState >= trans_watermelon.Length)
		{
			Debug.Log("!The watermelon move over transform's length");
			return;
		}

		if(!watermelon.activeSelf)
		{
			watermelon.SetActive(true);
		}
		// Position jumps at once while rotation eases over the pose's tween time.
		watermelon.transform.position = trans_watermelon[moveState].position;
		ITweenRotate(watermelon, trans_watermelon[moveState].rotation.eulerAngles, tweenTime_watermelon[moveState], 0f);

		if(soundFruits != null)
		{
			soundFruits.SendMessage("ActionStart");
		}

		moveState++;
	}

	/// <summary>
	/// Works like Moving_Watermelon for the first half, with its own counter in moveState_split[0].
	/// </summary>
	void Split_Watermelon_0()
	{
		if( moveState_split[0] >= trans_split_watermelon_0.Length)
		{
			Debug.Log("!The Splited Watermelon0 move over transform's length");
			return;
		}

		if(!split_watermelon[0].activeSelf)
		{
			split_watermelon[0].SetActive(true);
		}
		split_watermelon[0].transform.position = trans_split_watermelon_0[moveState_split[0]].position;
		ITweenRotate(split_watermelon[0], trans_split_watermelon_0[moveState_split[0]].rotation.eulerAngles, tweenTime_split_watermelon_0[moveState_split[0]], 0f);

		if(soundFruits_split[0] != null)
		{
			soundFruits_split[0].SendMessage("ActionStart");
		}

		moveState_split[0]++;
	}

	void Split_Watermelon_1()
	{
		if( moveState_split[1] >= trans_split_watermelon_1.Length)
		{
			Debug.Log("!The Splited Watermelon1 move over transform's length");
			return;
		}

		if(!split_watermelon[1].activeSelf)
		{
			split_watermelon[1].SetActive(true);
		}
		split_watermelon[1].transform.position = trans_split_watermelon_1[moveState_split[1]].position;
		ITweenRotate(split_watermelon[1], trans_split_watermelon_1[moveState_split[1]].rotation.eulerAngles, tweenTime_split_watermelon_1[moveState_split[1]], 0f);

		if(soundFruits_split[1] != null)
		{
			soundFruits_split[1].SendMessage("ActionStart");
		}

		moveState_split[1]++;
	}



	/// <summary>
	/// Angles are absolute targets, not offsets from the current rotation.
	/// </summary>
	public void		ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
	{
		iTween.RotateTo(v_obj,
			iTween.Hash("x", v_angle.x,
			            "y", v_angle.y,
			            "z", v_angle.z,
			            "easeType", iTween.EaseType.linear,
			            "time", v_time,
			            "delay", v_delay));
	}
}
