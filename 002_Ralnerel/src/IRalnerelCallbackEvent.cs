/*
 * Callback event bound to an adapter, with start, end and dispose hooks.
 */
using UnityEngine;

public interface IRalnerelCallbackEvent
{
    void Setup(RalnerelCallbackAdapter adapter);
    void StartCall();
    void EndCall();
    void DispossCall();
}
