/*
 * Removes its own GameObject destroyTime seconds after each enable. At that moment it spawns an
 * active copy of waterEffect at the template's pose, and that copy is destroyed half a second
 * later.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Fish_235C2_01 : MonoBehaviour
{
	public float            destroyTime;
	float                   myActiveTime;
	//fish가 바닷속으로 들어갈 때 보여질 워터 이펙트..
	public GameObject       waterEffect;

	public virtual void OnEnable ()
	{
		myActiveTime        = Time.time;
	}
	
	public virtual void Start ()
	{	
	}

	public virtual void Update ()
	{
		if ((myActiveTime + destroyTime) > Time.time)       return;
		
		// Destroy is deferred to the end of the frame, so the call below still runs.
		Destroy(gameObject);
		CreateWaterEffect();
	}

	public virtual void CreateWaterEffect()
	{
		GameObject go       = (GameObject)Instantiate(waterEffect, waterEffect.transform.position, waterEffect.transform.localRotation);
		go.SetActive        (true);
	    Destroy             (go, 0.5f);
	}

    public virtual void Main()
    {
    }

}
