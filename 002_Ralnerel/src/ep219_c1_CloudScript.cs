/*
 * Turns the assigned WindEffect object on and off on request; isWindEff is not read here.
 */
using UnityEngine;

public class ep219_c1_CloudScript : MonoBehaviour
{
	public GameObject WindEffect;
	public bool isWindEff = false;

	public void StartWindEff()
	{
		WindEffect.SetActive(true);
	}

	public void EndWindEff()
	{
		WindEffect.SetActive(false);
	}
}
