/*
 * Breakable rock that needs two or three taps; Start picks the count, since int Random.Range
 * excludes 4. GameController_227C3G2 calls SetMouseDown on each tap. Every tap shows a random
 * success dialog, spawns dust and restarts the wait message. The last tap reports BreakSuccess,
 * shows the break sound and effect, and destroys the rock.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class BananaRock_227C3G2 : MonoBehaviour
{
	public GameController_227C3G2 GameController;
	public WaitingMessage waitMessage;
	public GameObject stonbombEffect;
	public GameObject dustEffect;
	public GameObject[] dialogSuccess;
	public GameObject breakRockSound;
	private int myHitCount;
	private GameObject dustEffInstante;
	public BananaRock_227C3G2()
	{
	}
	public virtual void  Start()
	{
		myHitCount = Random.Range(2, 4);
	}
	public virtual void  Update()
	{
	}
	public virtual void  SetMouseDown()
	{
		dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
		// The clone takes the template's position but a fixed 282-degree x rotation, not the
		// template's own rotation.
		dustEffInstante = (GameObject) Instantiate(dustEffect, new Vector3(dustEffect.transform.position.x, dustEffect.transform.position.y, dustEffect.transform.position.z), Quaternion.Euler(new Vector3(282, 0, 0)));
		dustEffInstante.SetActive(true);
		myHitCount--;
		waitMessage.WaitingRestart();
		if (myHitCount <= 0)
		{
			GameController.BreakSuccess();
			breakRockSound.SetActive(true);
			stonbombEffect.SetActive(true);
			Destroy(transform.gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
