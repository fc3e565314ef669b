/*
 * Saves the Pritevio outfit choice: each method writes 1 or 2 to PlayerPrefs under either a dress
 * key or a headband key, overwriting the earlier choice for that key.
 */
using System;
using UnityEngine;

[Serializable]
public class Chapter0_SavePutOn_s210C0 : MonoBehaviour
{
	public Chapter0_SavePutOn_s210C0() {}
	// Use this for initialization
	public virtual void Start() {}
	
	// Update is called once per frame
	public virtual void Update() {}
	
	public virtual void PritevioDress01() { PlayerPrefs.SetInt("S210C0_SelectDress", 1);}
	public virtual void PritevioDress02() { PlayerPrefs.SetInt("S210C0_SelectDress", 2);}
	public virtual void PritevioHeadband01() { PlayerPrefs.SetInt("S210C0_SelectHeadband", 1);}
	public virtual void PritevioHeadband02() { PlayerPrefs.SetInt("S210C0_SelectHeadband", 2);}
}
