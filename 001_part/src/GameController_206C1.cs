// Episode 206 C1's game controller: it holds the stage its drawing games ask for.
using UnityEngine;

[System.Serializable]
public class GameController_206C1 : MonoBehaviour
{
	public int stage = 1;

	public virtual int Get_Stage()
	{
		return stage;
	}
}
