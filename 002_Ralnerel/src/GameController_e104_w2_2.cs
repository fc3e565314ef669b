// The e104_w2_2 constellation game: the stars dragged from TargetPoint are checked against the zone they are dropped on.
using UnityEngine;

public class GameController_e104_w2_2 : MonoBehaviour
{
	/// <summary>
	/// Index that IsTargetZon takes as "over no zone"; with it every highlight goes off.
	/// </summary>
	private const int NO_ZONE = 99;

	public Transform TargetPoint;
	public DragAction_e104_w2_2[] DragActions;
	public GameObject[] ZoneHighlights;
	public GameObject EffHand;

	/// <summary>
	/// True from Start until every drag action has been dropped on its own target.
	/// </summary>
	public bool isInputUser;

	private int successCount;

	private void Start()
	{
		successCount = 0;
		EffHand.SetActive(true);
		isInputUser = true;
	}

	public void DeActiveEffHand_Drag()
	{
		EffHand.SetActive(false);
	}

	public void SelectedConstellation(GameObject zone)
	{
		for (int i = 0; i < DragActions.Length; i++)
		{
			// Only the drag action whose hitObject is this zone is judged, and the return below
			// stops at the first match.
			if (DragActions[i].hitObject != zone)
				continue;

			// Cleared before the check, so a second call for the same zone does not judge the
			// action again.
			DragActions[i].hitObject = null;
			bool isTarget = zone == DragActions[i].targetObject;
			DragActions[i].CheckTargetPoint(isTarget);

			// The increment runs only for a correct drop; with three drag actions, the third
			// correct drop makes successCount 3 and ends input.
			if (isTarget && ++successCount == DragActions.Length)
				isInputUser = false;
			return;
		}
	}

	public void IsTargetZon(bool isIn, int index)
	{
		for (int i = 0; i < ZoneHighlights.Length; i++)
		{
			// At most the highlight at index is on, and none when isIn is false.
			ZoneHighlights[i].SetActive(isIn && index != NO_ZONE && i == index);
		}
	}
}
