/*
 * Immutable description of when an action fires: the owning sequence id, a trigger name matched by
 * Sequence.Trigger and an execute time read by Sequence.UpdateTime; the parameterless form uses
 * empty strings and zero.
 */
using UnityEngine;


public class SequenceTriggerInfo
{
    private readonly string _sequenceId;
    private readonly string _trigger;
    private readonly float _executionTime;

    public SequenceTriggerInfo()
    {
        _sequenceId = string.Empty;
        _trigger = string.Empty;
        _executionTime = 0;
    }

    public SequenceTriggerInfo( string newSequenceID, string newTrigger = "", float newTime = 0)
    {
        _sequenceId = newSequenceID;
        _trigger = newTrigger;
        _executionTime = newTime;
    }

    public string SequenceID
    {
        get { return _sequenceId; }
    }

    public string Trigger
    {
        get { return _trigger; }
    }

    public float ExecuteTime
    {
        get { return _executionTime; }
    }
}
