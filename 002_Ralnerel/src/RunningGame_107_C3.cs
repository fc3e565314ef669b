// The 107_C3 running game: counts its runs, so ChoosePath_107_C3 knows the third one is the last.
using UnityEngine;

public class RunningGame_107_C3 : MonoBehaviour {

	public int executeThisScriptCnt;

	void OnEnable() {
		executeThisScriptCnt++;
	}
}
