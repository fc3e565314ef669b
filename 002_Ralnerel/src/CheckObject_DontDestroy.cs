using UnityEngine;

/// <summary>
/// 최종적으로 합성되는 촬영 'UserPhoto' Object를 Delcare -> 씬이동 이후에도 존재하고 있더라도 파괴하지 않고 유지시키기 위한 클래스...
/// </summary>
public class CheckObject_DontDestroy : MonoBehaviour {

	public GameObject UserPhoto;		// Name : 'UserPhoto'

	/// <summary>
	/// Only records the reference; LiveObject must still be invoked by message to make it persist.
	/// </summary>
	void Start () {
		// init
		FindUserPhotoObject();

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Returns true when a reference is already held or one named "UserPhoto" is found, so an
	/// assigned inspector value is never replaced.
	/// </summary>
	private bool FindUserPhotoObject(){
		if( UserPhoto == null ){
			GameObject photo = GameObject.Find ("UserPhoto");

			if( photo != null ){
				UserPhoto = photo;
				Debug.Log( "CheckObject_DontDestroy :: UserPhoto Finded...." );
				return true;
			}else{
				Debug.Log( "CheckObject_DontDestroy :: UserPhoto not Finded...." );
			}
			return false;
		}else{
			return true;
		}
	}

	private void LiveObject(){
		if( UserPhoto != null ){
			Debug.Log( "LiveObject :: DontDestroyOnLoad...." + "nameTag:" + UserPhoto.tag );
			// Keeps the photo alive across scene loads; nothing here destroys it, so a second call
			// on a new instance leaves two copies.
			DontDestroyOnLoad( UserPhoto );
		}
		else{
			Debug.Log( "LiveObject :: UserPhoto is Null Object...." );
		}
	}

}
