// The e204W2 game's colour selection: holds the colour the round's character likes.
using UnityEngine;

public class SelectController_e204W2 : MonoBehaviour {

	public int targetColorIndex;
}
