// The coin game's state manager that ep201C2_controller_count_coin keeps a reference to.
using UnityEngine;

[System.Serializable]
public class CoinStateManager : MonoBehaviour
{
}
