/*
 * Instantiates the effect object and activates the new copy when EffectStart runs.
 */
using UnityEngine;

public class EffectControl : MonoBehaviour {
	public GameObject effectObject;

	void Start () {
	
	}
	
	void Update () {
	
	}

	void EffectStart() {
		(Instantiate(effectObject) as GameObject).SetActive(true);
	}
}
