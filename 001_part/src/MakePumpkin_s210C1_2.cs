/*
 * Shows one chosen eye, nose and mouth on a pumpkin and tweens the pumpkin between two marker
 * positions. ActiveItem takes a part name and an index, hides whichever part of that kind is
 * showing, then shows the indexed one. A name other than eye, nose or mouth does nothing.
 */
using UnityEngine;

[System.Serializable]
public class MakePumpkin_s210C1_2 : MonoBehaviour {

	public GameObject[] itemEye ;
	public GameObject[] itemNose ;
	public GameObject[] itemMouth ;

	public Transform positionCenter ;
	public Transform positionEnd ;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void GotoCenter () {
		// Both moves take 0.5 seconds with linear easing and then send EnableCollider to this same
		// object.
		iTween.MoveTo( this.gameObject, iTween.Hash( "position", positionCenter.transform.position,
		                                            "time", 0.5F,
		                                            "easeType",iTween.EaseType.linear,
		                                            "oncomplete", "EnableCollider", "oncompletetarget", this.gameObject
		                                            ));
	}
	
	public virtual void GotoEnd () {
		iTween.MoveTo( this.gameObject, iTween.Hash( "position", positionEnd.transform.position,
		                                            "time", 0.5F,
		                                            "easeType",iTween.EaseType.linear,
		                                            "oncomplete", "EnableCollider", "oncompletetarget", this.gameObject
		                                            ));
	}

	public virtual void ActiveItem ( string s, int i ) {
		switch( s ) {
		case "eye" :
			ReSetItem( s ) ;
			// The index comes straight from GameController's IDs, which run up to 3 × stage + 2,
			// so each array needs an entry at that index.
			itemEye[ i ].SetActive( true ) ;
			itemEye[ i ].SendMessage( "SetBlind", false ) ;
			break ;
		case "nose" :
			ReSetItem( s ) ;
			itemNose[ i ].SetActive( true ) ;
			itemNose[ i ].SendMessage( "SetBlind", false ) ;
			break ;
		case "mouth" :
			ReSetItem( s ) ;
			itemMouth[ i ].SetActive( true ) ;
			itemMouth[ i ].SendMessage( "SetBlind", false ) ;
			break ;
		}
	}
	
	public virtual void ReSetItem ( string s ) {
		switch( s ) {
		case "eye" :
			foreach( var i in itemEye ) {
				if( i.activeSelf ) {
					// SetBlind true is sent only to items that were showing, and it is sent before
					// deactivation while the item is still active.
					i.SendMessage( "SetBlind", true ) ;
					i.SetActive( false ) ;
				}
			}
			break ;
		case "nose" :
			foreach( var i in itemNose ) {
				if( i.activeSelf ) {
					i.SendMessage( "SetBlind", true ) ;
					i.SetActive( false ) ;
				}
			}
			break ;			
		case "mouth" :
			foreach( var i in itemMouth ) {
				if( i.activeSelf ) {
					i.SendMessage( "SetBlind", true ) ;
					i.SetActive( false ) ;
				}
			}
			break ;
		}
	}

	public virtual void Main(){}
}
