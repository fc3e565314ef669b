/*
 * Counts whole seconds while its coroutine runs and calls the listeners registered for given
 * minute marks. AddAlarm groups callbacks by mark in alarmTable. UpdateTickInterval adds 1 to
 * elapseSec each second and fires the matching Alarm. StartIntervalUpdate restarts the count from
 * 0, so each mark fires once per run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StopWatchTimer : MonoBehaviour
{
    public delegate void OnSpecifiedTime();

    private class Alarm
    {
        private float timeSec;
        public event OnSpecifiedTime onSpecifiedTimeEvent;

        public Alarm( float timeSec )
        {
            this.timeSec = timeSec;
        }

        public void Dispose()
        {
            onSpecifiedTimeEvent = null;
        }

        public void Invoke()
        {
            if ( onSpecifiedTimeEvent != null )
                onSpecifiedTimeEvent();
        }

        public void AddListner( OnSpecifiedTime onSpecifiedTime )
        {
            onSpecifiedTimeEvent += onSpecifiedTime;
        }

        public void RemoveListner( OnSpecifiedTime onSpecifiedTime )
        {
            onSpecifiedTimeEvent -= onSpecifiedTime;
        }
    }

    private const float INTERVAL_SEC = 1f;
    /// <summary>
    /// Keys are seconds stored as floats; elapseSec only ever holds whole numbers, so exact key
    /// lookup matches.
    /// </summary>
    private Dictionary<float, Alarm> alarmTable;

    private float elapseSec;

    /// <summary>
    /// Clears every listener but keeps the keys, so the marks stay in the table and fire nothing
    /// until listeners are added again.
    /// </summary>
    public void ResetAlarm()
    {
        if ( alarmTable == null )
            return;

        foreach ( KeyValuePair<float, Alarm> item in alarmTable )
        {
            item.Value.Dispose();
        }
    }

    public void RemoveAlarm( int min, OnSpecifiedTime onSpecifiedTime )
    {
        if ( alarmTable == null )
            return;

        int timeSec = min * 60;

        if ( !alarmTable.ContainsKey( (float)timeSec ) )
            return;

        alarmTable[(float)timeSec].RemoveListner( onSpecifiedTime );
    }

    public void AddAlarm( int min, OnSpecifiedTime onSpecifiedTime )
    {
        if ( alarmTable == null )
            alarmTable = new Dictionary<float, Alarm>();

        // For example, min 2 gives key 120, which fires on the 120th tick; min 0 never fires
        // because the first check happens at 1.
        int timeSec = min * 60;
        Alarm alarm = null;

        if ( alarmTable.ContainsKey( (float)timeSec ) )
            alarm = alarmTable[(float)timeSec];

        else
        {
            alarm = new Alarm( timeSec );
            alarmTable.Add( (float)timeSec, alarm );
        }

        alarm.AddListner( onSpecifiedTime );
    }

    public void StartIntervalUpdate()
    {
        StopIntervalUpdate();
        elapseSec = 0f;
        // Started by name so that StopCoroutine with the same name can stop it.
        StartCoroutine( "UpdateTickInterval" );
    }

    public void StopIntervalUpdate()
    {
        StopCoroutine( "UpdateTickInterval" );
    }

    public float GetElapseTimeSec()
    {
        return elapseSec;
    }

    private IEnumerator UpdateTickInterval()
    {
        while ( true )
        {
            yield return new WaitForSeconds( INTERVAL_SEC );
            elapseSec += 1;

            if ( alarmTable != null && alarmTable.ContainsKey( elapseSec ) )
            {
                alarmTable[elapseSec].Invoke();
            }
        }
    }
}
