/*
 * Holds a chapter number that TestUIController.SetNum reads from pressed buttons.
 */
using UnityEngine;

public class TestUi : MonoBehaviour
{
    public int chNum;
}
