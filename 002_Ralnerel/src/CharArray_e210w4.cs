// The e210w4 game's pool of characters: each background takes distinct ones and gives them back when it leaves.
using UnityEngine;
using System.Collections.Generic;

public class CharArray_e210w4 : MonoBehaviour {

	public int charCount;
	List<int> freeChar = new List<int>();

	void Awake() {
		for (int i = 0; i < charCount; i++) {
			freeChar.Add(i);
		}
	}

	public int[] PresentChar(int count) {
		int[] chars = new int[count];
		for (int i = 0; i < count; i++) {
			int pick = Random.Range(0, freeChar.Count);
			chars[i] = freeChar[pick];
			freeChar.RemoveAt(pick);
		}
		return chars;
	}

	public void ReleaseChar(int[] chars) {
		freeChar.AddRange(chars);
	}
}
