// The 220C2 count number's screen anchor (nothing is drawn here); the game only switches it off before moving the number away.
using UnityEngine;

public class AnchorMultiResolution : MonoBehaviour {
}
