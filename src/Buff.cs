/*
 * Wraps one buff definition for a character: Init reads the turn count for the given level and
 * records the character and level, and each lifecycle hook then forwards that record to every
 * effect in the definition's effect list. The turn counter drives expiry, while removal flags and
 * identity come straight from the definition.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;


public class Buff {

    private int _turnsRemaining = 0;
    private BuffData _data = null;
    private BuffInfos _buffInfos;

    public bool IsInfinite { get { return _turnsRemaining == -1; } }

    public Buff(BuffData data)
    {
        _data = data;
    }

    public void Init(CharacterComponent character, int level)
    {
        // Init must run before any hook, or effects receive a default record with no character; a
        // duration of -1 makes the buff infinite.
        _turnsRemaining = _data.TurnDurationLvls.GetValueForLevel(level);
        _buffInfos = new BuffInfos() { Character = character, Level = level };
    }

    public void OnApply()
    {
        foreach (var buffEffect in BuffEffects)
            buffEffect.OnApply(_buffInfos);
    }

    public void OnEndOfTurn()
    {
        foreach (var buffEffect in BuffEffects)
            buffEffect.OnEndOfTurn(_buffInfos);

        // Effects run before the countdown: with duration 2 the buff is finished after the second
        // end of turn, and one that starts at 0 is finished at once.
        if (!IsInfinite && _turnsRemaining > 0)
            _turnsRemaining--;
    }

    public void OnAbility(AbilityType abilityType)
    {
        foreach (var buffEffect in BuffEffects)
            buffEffect.OnAbility(_buffInfos, abilityType);
    }

    public void OnRemove()
    {
        foreach (var buffEffect in BuffEffects)
            buffEffect.OnRemove(_buffInfos);
    }


    public List<BuffEffectBase> BuffEffects { get { return _data.BuffEffectDatas; } }

    public bool RemovedOnDamage { get { return _data.RemovedOnDamage; } }
    public bool RemovedOnHeal { get { return _data.RemovedOnHeal; } }
    /// <summary>
    /// A missing removal list means no ability removes the buff.
    /// </summary>
    public bool RemovedOnMove { get { return _data.RemoveOnAbility != null && _data.RemoveOnAbility.Contains(AbilityType.Move); } }

    public bool RemovedOnAbility(AbilityType ability) { return _data.RemoveOnAbility != null && _data.RemoveOnAbility.Contains(ability); }


    public bool IsFinished()
    {
        return !IsInfinite && _turnsRemaining == 0;
    }

    /// <summary>
    /// Without buff info the buff counts as a stats buff that cannot stack.
    /// </summary>
    public BuffConnotation BuffConnotation { get { return _data.BuffInfo == null ? BuffConnotation.STATS : _data.BuffInfo.BuffConnotation; } }
    public string Id { get { return _data.BuffInfo == null ? string.Empty : _data.BuffInfo.Id; } }
    public bool IsStackable { get { return _data.BuffInfo == null ? false : _data.BuffInfo.IsStackable; } }
    public BuffInfo BuffInfo { get { return _data.BuffInfo; } }
    public BuffData BuffData { get { return _data; } }
    public int Level { get { return _buffInfos.Level; } }
};
