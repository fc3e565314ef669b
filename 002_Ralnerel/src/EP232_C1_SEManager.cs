/*
 * Shows cut-scene objects by activating them, and returns the activated object to the caller. It
 * also plays one-shot sounds from the audio on its assigned objects. Hint and fail scenes are
 * picked at random from their arrays. The star count scene is picked by index.
 */
using UnityEngine;

public class EP232_C1_SEManager : MonoBehaviour {
    
    public GameObject[] CS_StarCount;
    public GameObject[] CS_Hints;
	public GameObject[] CS_Fails;
	public GameObject CS_Clear;

    public GameObject SE_Success;
	public GameObject SE_Fail;
    public GameObject SE_Clear;
    public GameObject SE_Touch;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    /// <summary>
    /// strIndex must parse as an integer within the bounds of CS_StarCount. For example, "2"
    /// activates the third entry.
    /// </summary>
    public GameObject Play_CS_StarCountCount( string strIndex ) {
        int nIndex = int.Parse( strIndex );

        CS_StarCount[ nIndex ].SetActive( true );
		
		return CS_StarCount[ nIndex ];
    }
    
    public GameObject Play_CS_Hints() {
        int nIndex = Random.Range( 0, CS_Hints.Length );

        CS_Hints[ nIndex ].SetActive( true );
		
		return CS_Hints[ nIndex ];
    }

	public GameObject Play_CS_Fails() {
		int nIndex = Random.Range( 0, CS_Fails.Length );
		
		CS_Fails[ nIndex ].SetActive( true );
		
		return CS_Fails[ nIndex ];
	}

	public GameObject Play_CS_Clear() {
		CS_Clear.SetActive( true );

		return CS_Clear;
    }
    
    #region Sound
    
    public void Play_SE_Success() {
        SE_Success.audio.Play();
    }

	public void Play_SE_Fail() {
		SE_Fail.audio.Play();
	}

	public void Play_SE_Clear() {
		SE_Clear.audio.Play();
	}

	public void Play_SE_Touch() {
		SE_Touch.audio.Play();
	}
    
    #endregion
}
