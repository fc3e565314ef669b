/*
 * Pairs a float time value with a name string.
 */
using UnityEngine;

public struct TimerData
{
    public float Time;
    public string Name;
}
