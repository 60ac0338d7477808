/*
 * Shows one team as an ordered list of card slots and keeps filled slots packed at the front.
 * AddToTeam fills the first empty slot and RemoveFromTeam shifts later cards left. Slot clicks are
 * forwarded through CharacterCardClickedEvent only while input is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// Manage the prefight team panel (player or enemy), and notify about card clicks events.
/// </summary>
public class UIPrefightTeamComponent : MonoBehaviour
{
    [SerializeField]
    private UILabel _teamNameLabel;
    [SerializeField]
    private List<UIPrefightCharacterCardSlotComponent> _characterCardSlots;

    private bool _inputEnabled;

    public PrefightCharacterCardClickedEvent CharacterCardClickedEvent
    {
        get { return _characterCardClickedEvent; }
    }
    private PrefightCharacterCardClickedEvent _characterCardClickedEvent = new PrefightCharacterCardClickedEvent();

    /// <summary>
    /// True when every slot holds a character, and also true when there are no slots.
    /// </summary>
    public bool IsFull
    {
        get { return _characterCardSlots.All(c => c.Character != null); }
    }

    private void Awake()
    {
        foreach (UIPrefightCharacterCardSlotComponent characterCardSlot in _characterCardSlots)
        {
            characterCardSlot.ClickedEvent.AddListener(OnCharacterCardClicked);
        }
    }

    private void OnDestroy()
    {
        foreach (UIPrefightCharacterCardSlotComponent characterCardSlot in _characterCardSlots)
        {
            characterCardSlot.ClickedEvent.RemoveListener(OnCharacterCardClicked);
        }
    }

    /// <summary>
    /// Fills slots in order and clears the rest; characters beyond the slot count are dropped.
    /// Three slots and [A, B] give [A, B, empty].
    /// </summary>
    public void InitWithTeam(String name, List<Character> characters)
    {
        _teamNameLabel.text = name;

        for (int i = 0; i < _characterCardSlots.Count; ++i)
        {
            if (i < characters.Count)
            {
                _characterCardSlots[i].Init(characters[i]);        
            }
            else
            {
                _characterCardSlots[i].Init(null);         
            }
        }
    }

    public void AddToTeam(Character character)
    {
        if (character == null)
        {
            return;
        }

        // With no empty slot the character is ignored.
        UIPrefightCharacterCardSlotComponent slot =
            _characterCardSlots.FirstOrDefault(s => s.Character == null);

        if (slot != null)
        {
            slot.Init(character);
        }
    }

    public void RemoveFromTeam(Character character)
    {   
        if (character == null)
        {
            return;
        }

        for (int i = 0; i < _characterCardSlots.Count; ++i)
        {
            UIPrefightCharacterCardSlotComponent slot = _characterCardSlots[i];
            // Matched by Id, and only the first match is removed.
            if (slot.Character != null && slot.Character.Id == character.Id)
            {
                ShiftLeftFromStartingIndex(i);
                break;
            }
        }
    }

    // Move all the players to the front of the line
    private void ShiftLeftFromStartingIndex(int index)
    {
        // Each slot takes its right neighbour's character, then the last is cleared. Removing A
        // from [A, B, C] gives [B, C, C], then [B, C, empty].
        for (; index < _characterCardSlots.Count - 1; ++index)
        {
            _characterCardSlots[index].Init(_characterCardSlots[index + 1].Character);
        }
        _characterCardSlots[index].Init(null);
    }

    public void SetInputEnabled(bool enabled)
    {
        // The flag also gates forwarding in OnCharacterCardClicked, on top of each slot's own
        // input state.
        _inputEnabled = enabled;
        foreach(var characterCardSlot in _characterCardSlots)
        {
            characterCardSlot.SetInputEnabled(enabled);
        }
    }

    private void OnCharacterCardClicked(Character character)
    {
        if (_inputEnabled)
        {
            _characterCardClickedEvent.Invoke(character);
        }
    }
}
