// Stand-in for NGUI's UIAnchor: the code only turns it on and off.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
