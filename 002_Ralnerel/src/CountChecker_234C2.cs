// A spawn spot of the 234C2 game: PointDetector_234C2 shows its snow dummy when the witch is due there.
using UnityEngine;

public class CountChecker_234C2 : MonoBehaviour {
	public GameObject mySnowDummy;
}
