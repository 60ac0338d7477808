/*
 * A named timeline of actions keyed by trigger strings. Trigger runs every action whose trigger
 * string matches, but only while the sequence is active and the trigger's SequenceID equals this
 * sequence's id. Start and End activate and deactivate the sequence around its built-in start and
 * end triggers. UpdateTime runs time-based actions and removes them afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class Sequence
{
    public delegate void SequenceOperation(SequenceTriggerInfo triggerInfo, object[] paramObject);


    public static readonly string TRIGGER_START = "TRIGGER_START";
    public static readonly string TRIGGER_END = "TRIGGER_END";


    private readonly List<SequenceAction> _actions = new List<SequenceAction>();


    private readonly string _id = string.Empty;


    private bool _isActive;
    private float _elapsedTime;

    public SequenceTriggerInfo StartTrigger
    {
        get { return new SequenceTriggerInfo(ID, TRIGGER_START); }
    }

    public SequenceTriggerInfo EndTrigger
    {
        get { return new SequenceTriggerInfo(ID, TRIGGER_END); }
    }


    public string ID
    {
        get { return _id; }
    }


    public Sequence(string id)
    {
        _id = id;
    }


    public void Add(SequenceTriggerInfo newTriggerInfo, SequenceOperation newAction, object[] newActionParam = null)
    {
        var newSequenceAction = new SequenceAction(newTriggerInfo, newAction, newActionParam);
        _actions.Add(newSequenceAction);
    }


    public void RemoveAt(int index)
    {
        if (_actions.Count == 0 || index >= _actions.Count || index < 0)
        {
            return;
        }
        _actions.RemoveAt(index);
    }


    public void Start()
    {
        // Activation must come first because Trigger ignores calls while inactive, and the start
        // actions would never run.
        _isActive = true;
        Trigger(StartTrigger);
    }

    public void End()
    {
        // Firing before deactivating lets the end actions run; after End, further triggers are
        // ignored until Start.
        Trigger(EndTrigger);
        _isActive = false;
    }

    public void Trigger(SequenceTriggerInfo triggerInfo, object[] param = null)
    {
        if (triggerInfo.SequenceID != _id || !_isActive)
            return;

        // Where is evaluated lazily during the foreach, so an action run here must not add or
        // remove actions of this sequence.
        var triggerActions =
            _actions.Where(node => node.ActionTrigger.Trigger == triggerInfo.Trigger);

        foreach (var action in triggerActions)
            action.Execute(param);
    }

    public void UpdateTime(float timeDelta)
    {
        _elapsedTime += timeDelta;

        //execute time events from this sequence only
        for (int i = _actions.Count - 1 ; i >= 0 ; i--)
        {
            // The index walks backwards so RemoveAt only shifts actions already visited; executed
            // actions are removed, so each runs at most once here.
            if (_actions[i].ActionTrigger.ExecuteTime >= _elapsedTime)
            {
                _actions[i].Execute();
                _actions.RemoveAt(i);
            }
        }
    }

    class SequenceAction
    {
        private readonly SequenceTriggerInfo _actionTrigger;
        private readonly SequenceOperation _operation;
        private object[] _params;


        public SequenceAction(SequenceTriggerInfo newActionTrigger, SequenceOperation newOperation, object[] newParam)
        {
            _actionTrigger = newActionTrigger;
            _operation = newOperation;
            _params = newParam;
        }

        public SequenceTriggerInfo ActionTrigger
        {
            get { return _actionTrigger; }
        }

        public void Execute(object[] paramValue = null)
        {
            // A non-null argument replaces the stored parameters for good: after Execute(a), a
            // later Execute() passes a again.
            if (paramValue != null)
                _params = paramValue;

            if (_operation != null)
                _operation(_actionTrigger, _params);
        }
    }
}
