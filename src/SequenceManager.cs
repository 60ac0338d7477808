/*
 * Owns a list of Sequence objects addressed by id and forwards updates, triggers and lifecycle
 * calls to them. OnGameplayUpdate must be called each frame to advance every sequence's time, and
 * triggers are routed by the SequenceID in their info. Only CreateSequence keeps ids unique, and
 * lookups return the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class SequenceManager
{
    private List<Sequence> _sequences = new List<Sequence>();

    public SequenceManager()
    {


    }

    public void OnGameplayUpdate()
    {
        // Sequence actions run inside this loop must not add or remove sequences, since the list
        // is being enumerated.
        foreach (var p in _sequences)
        {
            p.UpdateTime(Time.deltaTime);
        }
    }

    public void CreateSequence(string ID, bool startOnCreate = false)
    {
        var sequence = FindSequence(ID);

        //only create a new sequence if it doesnt exist
        if (sequence == null)
        {
            sequence = new Sequence(ID);
            _sequences.Add(sequence);
        }

        // Starting also applies to an existing sequence, so its start actions run again.
        if (startOnCreate)
        {
            sequence.Start();
        }
    }

    public void RemoveSequence(string ID)
    {
        var sequence = FindSequence(ID);
        if (sequence == null)
            return;
        _sequences.Remove(sequence);
    }

    public void RemoveSequencesByIDSubstring(string IDSubstring)
    {
        // The substring match is case-sensitive: "Quest" removes "Quest_1" and "SideQuest" but not
        // "quest_2".
        _sequences.RemoveAll(p => p.ID.Contains(IDSubstring));
    }

    public void StartSequence(string ID)
    {
        var sequence = FindSequence(ID);
        if (sequence != null)
        {
            sequence.Start();
        }
    }

    /// <summary>
    /// An iterator: nothing runs until it is enumerated, so it must be started as a coroutine; with
    /// destroyOnEnd the removal waits one yielded frame.
    /// </summary>
    public IEnumerator EndSequence(string ID, bool destroyOnEnd = false)
    {
        var sequence = FindSequence(ID);
        if (sequence != null)
        {
            sequence.End();
            if (destroyOnEnd)
            {
                //attempt to remove the sequence further down the frame
                yield return null;
                _sequences.Remove(sequence);
            }
        }
    }

    public void AddActionToSequence(string ID, string newTrigger, Sequence.SequenceOperation newAction, object[] param = null)
    {
        // The trigger gets execute time 0, and the action is dropped without notice when no
        // sequence has this id.
        var newTriggerInfo = new SequenceTriggerInfo(ID, newTrigger);
        var sequence = FindSequence(ID);
        if (sequence != null)
        {
            sequence.Add(newTriggerInfo, newAction, param);
        }
    }


    private Sequence FindSequence(string ID)
    {
        return _sequences.FirstOrDefault(t => t.ID == ID);
    }

    public void Trigger(SequenceTriggerInfo triggerInfo, object[] param = null)
    {
        var sequence = FindSequence(triggerInfo.SequenceID);

        if (sequence != null)
            sequence.Trigger(triggerInfo, param);
    }
}
