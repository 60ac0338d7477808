/*
 * Keeps a character's ordinary buffs and trait buffs in two lists. Applying either kind is put off
 * by one frame through a coroutine task, and a non-stackable newcomer first removes active entries
 * with the same Id from both lists. Game events (damage, heal, move, ability, end of turn) notify
 * the buffs first, then drop those whose flags or turn count match, calling OnRemove on each.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Core;

public class BuffHandler {

    /// <summary>
    /// Starts with an empty handler, so raising it needs no null check; it fires only for changes
    /// to ordinary buffs, never for trait-only changes.
    /// </summary>
    public event Action OnBuffsChanged = delegate {};

    List<Buff> _activeBuffs = new List<Buff>();
    List<Buff> _activeTraitBuffs = new List<Buff>();

    public void ApplyBuff(CharacterComponent character, Buff buff) {
        if (!character.BuffModifiers.CanBeBuffed(buff.BuffConnotation)) return;

        new Task(DelayedAddBuff(buff), true);
    }

    IEnumerator DelayedAddBuff(Buff buff) {
        yield return null; 

        if (!buff.IsStackable) RemoveBuffs(b => b.Id == buff.Id);

        // At the configured cap the oldest ordinary buff, at index 0, is removed before the new
        // one goes in; traits have no cap and raise no change event.
        if (_activeBuffs.Count == DataManager.Instance.GameConfiguration.GameplayConfiguration.MaxBuffsAtSameTime) {
            _activeBuffs[0].OnRemove();
            _activeBuffs.RemoveAt(0);
        }

        buff.OnApply();
        _activeBuffs.Add(buff);

        OnBuffsChanged();
    }

    public void ApplyTrait(CharacterComponent character, Buff buff) {
        new Task(DelayedAddTrait(character, buff), true);
    }

    IEnumerator DelayedAddTrait(CharacterComponent character, Buff buff) {
        yield return null;

        if (!buff.IsStackable) RemoveBuffs(b => b.Id == buff.Id);

        buff.OnApply();
        _activeTraitBuffs.Add(buff);
    }

    /// <summary>
    /// The predicate runs twice per buff, in the loop and in RemoveAll, so it must give the same
    /// answer both times; quantity caps the OnRemove calls on ordinary buffs, with -1 meaning no
    /// cap.
    /// </summary>
    public void RemoveBuffs(Predicate<Buff> predicate, int quantity = -1) {
        int count = 0;
        foreach (var buff in _activeBuffs) {
            if (quantity != -1 && count >= quantity) break;

            if (predicate(buff)) {
                buff.OnRemove();
                count++;
            }
        }
        _activeBuffs.RemoveAll(predicate);

        foreach (var buff in _activeTraitBuffs) {
            if (predicate(buff)) {
                buff.OnRemove();
            }
        }
        _activeTraitBuffs.RemoveAll(predicate);

        if(count > 0)
            OnBuffsChanged();
    }


    public void OnCharacterDamaged() {
        RemoveBuffs(b => b.RemovedOnDamage);
    }

    public void OnCharacterHealed() {
        RemoveBuffs(b => b.RemovedOnHeal);
    }

    public void OnCharacterMoved() {
        OnAbility(AbilityType.Move);

        RemoveBuffs(b => b.RemovedOnMove);
    }

    public void OnEndOfTurn() {
        foreach (var buff in _activeBuffs)
            buff.OnEndOfTurn();

        foreach (var buff in _activeTraitBuffs)
            buff.OnEndOfTurn();

        RemoveBuffs(b => b.IsFinished());
    }

    /// <summary>
    /// Effects see the ability before the buffs that this ability removes are dropped.
    /// </summary>
    public void OnAbility(AbilityType abilityType) {
        foreach (var buff in _activeBuffs)
            buff.OnAbility(abilityType);

        foreach (var buff in _activeTraitBuffs)
            buff.OnAbility(abilityType);

        RemoveBuffs(b => b.RemovedOnAbility(abilityType));
    }

    public List<Buff> ActiveBuffs { get { return _activeBuffs; } }
    public List<Buff> ActiveTraitBuffs { get { return _activeTraitBuffs; } }
}
