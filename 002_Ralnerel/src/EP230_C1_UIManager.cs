/*
 * Shows the keyboard by dropping it 5 units and tweening it back up to its old height over one
 * second, and hides it by starting a 5-unit downward tween and deactivating it at once.
 */
using UnityEngine;

public class EP230_C1_UIManager : MonoBehaviour {

    public GameObject KeyBoardObj;

	// Use this for initialization
	void Start () {
        KeyBoardObj.SetActive(false);
	}

    public void ShowKeyBoard()
    {
        KeyBoardObj.SetActive(true);
        KeyBoardObj.transform.position = new Vector3(KeyBoardObj.transform.position.x, KeyBoardObj.transform.position.y-5f, KeyBoardObj.transform.position.z);
        // The target is read after the drop, so an object at y 3 drops to -2 and then rises back
        // to 3.
        iTween.MoveTo(KeyBoardObj, iTween.Hash("y", KeyBoardObj.transform.position.y + 5, "time", 1f));
    }
    public void HideKeyBoard()
    {
        iTween.MoveTo(KeyBoardObj, iTween.Hash("y", KeyBoardObj.transform.position.y - 5f, "time", 1f));
        KeyBoardObj.SetActive(false);
    }
}
