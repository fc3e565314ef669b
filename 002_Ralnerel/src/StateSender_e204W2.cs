// The e204W2 bridge game's carrier: the chosen character, the rounds begun and each character's colour, kept across its scenes.
using UnityEngine;

public class StateSender_e204W2 : MonoBehaviour {

	public int selectedTargetIndex;
	public int playCount;

	public bool isBennySelected;
	public bool isIsaSelected;
	public bool isTicoSelected;

	public int BennySelectColor;
	public int IsaSelectColor;
	public int TicoSelectColor;

	void Awake() {
		DontDestroyOnLoad(this.gameObject);
	}
}
