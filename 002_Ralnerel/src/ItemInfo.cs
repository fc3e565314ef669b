using UnityEngine;

/// <summary>
/// Put on a tappable item: where the agent walks to when the item is tapped.
/// </summary>
public class ItemInfo : MonoBehaviour
{
	public Transform pos_Destination;
}
