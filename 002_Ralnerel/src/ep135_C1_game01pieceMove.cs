/*
 * Moves the piece back and forth between movePos[1] and movePos[0], one second per leg; the
 * controller's Stop and Action messages pause and restart it.
 */
using UnityEngine;
using System.Collections;

public class ep135_C1_game01pieceMove : MonoBehaviour {
	
	public GameObject[] movePos;
	
	private bool pieceMoveBool = false;
	// Use this for initialization
	void Start () {
		Action();
	}
	
	void Action ()
	{
		pieceMoveBool = true;
		StopCoroutine ("MoveCheck");
		StartCoroutine ("MoveCheck");
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void Stop()
	{
		pieceMoveBool = false;	
		iTween.Stop(gameObject);

	}
	
	void PieceMove(int PahtIndex)
	{
		if( pieceMoveBool == false ) return;

		// The 0.98 s tween ends just before the 1 s wait, so legs do not overlap.
		iTween.MoveTo(gameObject,iTween.Hash("position",movePos[PahtIndex].transform.position,"time",0.98f,"easetype",iTween.EaseType.linear));

	}
	
	IEnumerator MoveCheck()
	{
		for(;;)
		{
			if( pieceMoveBool == true )
			{
				PieceMove(1);
				
				yield return new WaitForSeconds( 1.0f );
				
				PieceMove(0);
				yield return new WaitForSeconds(1.0f);
				
			}
			
			yield return null;
		}
	}
}
