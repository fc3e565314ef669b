/*
 * Marks a wrong answer when a collider named foot enters this trigger: it shows wrongAni and calls
 * GameController_227C3.WrongAnswer, which moves the carpet into the free lane.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Carpet_227C3 : MonoBehaviour
{
	public GameController_227C3 gameController;
	public GameObject wrongAni;
	public Carpet_227C3()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "foot")
		{
			wrongAni.SetActive(true);
			gameController.WrongAnswer();
		}
	}
	public virtual void Main()
	{
	}
}
