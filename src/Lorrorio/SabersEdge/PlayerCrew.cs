/*
 * Keeps a player's roster of characters, each tagged with a crew state (Locked, InCrew or
 * InFight), and exposes views of that roster filtered by state. Characters enter through
 * AddCharacterAndEquipment, Load or Update, while AddToActiveCrew, RemoveFromActiveCrew and
 * ClearActive only move characters between InCrew and InFight. An optional forced character is
 * yielded first in the active list and is marked InFight whenever that list is enumerated. Save
 * and SaveUpdateCharacters turn InCrew and InFight characters into CharacterItem records, and
 * Update rebuilds the roster from such records, reusing existing Character objects matched by id.
 */
namespace Lorrorio.SabersEdge
{
	using GalaSoft.MvvmLight.Messaging;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.SabersEdge.Events;
	using Newtonsoft.Json;
	using P31;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	
	public class PlayerCrew
	{
		private Player _player;
		private List<Character> _playerCharacters;
		private Character _forcedCharacter;
		
		public IEnumerable<Character> ActiveCharacters
		{
			// A lazy iterator, so each enumeration sets the forced character's CrewState to
			// InFight as a side effect. The forced character need not be in the roster, and the
			// filter skips it by Id so it is never yielded twice.
			get
			{
				if(_forcedCharacter != null)
				{
					_forcedCharacter.CrewState = CharacterCrewState.InFight;
					yield return _forcedCharacter;
				}
				foreach(Character character in _playerCharacters.Where(c => c.CrewState == CharacterCrewState.InFight && (_forcedCharacter == null || c.Id != _forcedCharacter.Id)))
				{
					yield return character;
				}
			}
		}

		public IEnumerable<Character> InactiveCharacters
		{
			get
			{
				return _playerCharacters.Where(c => c.CrewState == CharacterCrewState.InCrew);
			}
		}

		public IEnumerable<Character> LockedCharacters
		{
			get
			{
				return _playerCharacters.Where(c => c.CrewState == CharacterCrewState.Locked);
			}
		}

		public IEnumerable<Character> InCrewCharacters
		{
			get
			{
				return _playerCharacters.Where(c => c.CrewState == CharacterCrewState.InFight || c.CrewState == CharacterCrewState.InCrew);
			}
		}

		public IEnumerable<Character> AllCharacters
		{
			get
			{
				return _playerCharacters;
			}
		}

		public Character ForcedCharacter
		{
			get
			{
				return _forcedCharacter;
			}
			set
			{
				this._forcedCharacter = value;
			}
		}

		public IEnumerable<Character> ActiveAliveCharacters
		{
			get
			{
				// Filters on Health > 0. Because it enumerates ActiveCharacters, it also triggers
				// the forced-character state change.
				return ActiveCharacters.Where(character => character.Health > 0);
			}
		}
		
		public PlayerCrew(Player player)
		{
			this._player = player;
			this._playerCharacters = new List<Character>();
		}

		public void AddCharacterAndEquipment(Character character)
		{
			// Characters that the list's Contains already finds are ignored entirely: no state
			// change and no event.
			if (!_playerCharacters.Contains(character))
			{
                _playerCharacters.Add(character);
				// Only non-AI players have their characters marked with SetAsMainPlayer.
				if (!(_player is AIPlayer))
				{
					character.SetAsMainPlayer();
				}
                character.CrewState = CharacterCrewState.InCrew;
                // The XP threshold is taken from the character's level at the moment it joins.
                character.XpForNextLevel = DataManager.Instance.DesignConfiguration.GetXpForNextLevel(character.Level);
                Messenger.Default.Send<OnPlayerNewCharactersAddedEvent>(new OnPlayerNewCharactersAddedEvent(_player));
			}
		}
		
		public void AddToActiveCrew(Character character)
		{
			if (character == null) return;
			
			// Only roster membership is checked, so a Locked character passed here also becomes
			// InFight. Characters outside the roster are ignored.
			if (_playerCharacters.Contains(character))
			{
				character.CrewState = CharacterCrewState.InFight;
			}
		}

		public void RemoveFromActiveCrew(Character character)
		{
			if (character == null) return;

			if (_playerCharacters.Contains(character))
			{
				character.CrewState = CharacterCrewState.InCrew;
			}
		}
		
		public void ClearActive()
		{
			// Only InFight becomes InCrew; Locked and InCrew are unchanged. The forced character
			// field is left set, so it still shows as active.
			_playerCharacters.ForEach(c => c.CrewState = c.CrewState == CharacterCrewState.InFight ? CharacterCrewState.InCrew : c.CrewState);
		}
		
		public bool HasCharacter(Character character)
		{
			// Matches by Id over InCrew and InFight only, so a Locked character gives false.
			return InCrewCharacters.Any(c => c.Id == character.Id);
		}

		public IEnumerable<CharacterItem> SaveUpdateCharacters()
		{
			foreach (Character character in InCrewCharacters)
			{
				// Characters without a server item are skipped. Records are built lazily as the
				// caller enumerates.
				ServerItem serverItem = ((IServerSyncable)character).ServerItem;
				if (serverItem != null)
				{
					CharacterItem characterItem = new CharacterItem()
					{
					  	StaticId = character.Id,
					    Level = character.Level,
					    XpForNextLevel = character.XpForNextLevel,
					    CrewState = character.CrewState,
					    Rarity = character.Rarity,
					    MeleeSkillLevel = character.MeleeSkillLevel,
					    RangedSkillLevel = character.RangedSkillLevel,
					    SpecialSkillLevel = character.SpecialSkillLevel,
					    FactionSkillLevel = character.FactionSkillLevel,
					    Shards = character.Shards,
					    GearSetLevel = character.GearSetLevel,
					    CurrentGearSetProgression = character.CurrentGearSetProgression,
					};

					((IServerSyncable)characterItem).ServerItem = serverItem;
					yield return characterItem;
				}
			}
		}

		public List<CharacterItem> Save()
		{
			// Unlike SaveUpdateCharacters, no server item is written, and locked
			// characters are never saved.
			var saveCharacters = new List<CharacterItem>();
			foreach (Character character in InCrewCharacters)
			{
				CharacterItem characterItem = new CharacterItem()
				{
				    StaticId = character.Id,
				    Level = character.Level,
				    XpForNextLevel = character.XpForNextLevel,
				    CrewState = character.CrewState,
				    Rarity = character.Rarity,
				    MeleeSkillLevel = character.MeleeSkillLevel,
				    RangedSkillLevel = character.RangedSkillLevel,
				    SpecialSkillLevel = character.SpecialSkillLevel,
				    FactionSkillLevel = character.FactionSkillLevel,
				    Shards = character.Shards,
				    GearSetLevel = character.GearSetLevel,
				    CurrentGearSetProgression = character.CurrentGearSetProgression
				};
				saveCharacters.Add(characterItem);
			}
			return saveCharacters;
		}
		
		public void Load(IEnumerable<CharacterItem> characterItems)
		{
			if (characterItems != null)
			{
				foreach(CharacterItem characterItem in characterItems)
				{
					// Appends without clearing or checking ids, so calling Load twice doubles the
					// roster.
					Character character = Character.Load(characterItem, _player);
					_playerCharacters.Add(character);
				}
			}
		}

		public void Update(IEnumerable<CharacterItem> characterItems)
		{
			if (characterItems != null)
			{
				// Takes a snapshot before clearing so existing objects can be found by StaticId
				// and updated in place. Characters missing from the new items are dropped, and the
				// roster follows the items' order. Null input leaves the roster as it is and sends
				// no event.
				List<Character> populate = new List<Character>(_playerCharacters);
				_playerCharacters.Clear();
				
				foreach(CharacterItem characterItem in characterItems)
				{
					Character character = populate.Find(c => c.Id == characterItem.StaticId);
					if (character == null)
					{
						character = Character.Load(characterItem, _player);
					}
					else
					{
						character.Update(characterItem, _player);
					}
					
					_playerCharacters.Add(character);
				}
				
				Messenger.Default.Send<OnPlayerCrewUpdatedEvent>(new OnPlayerCrewUpdatedEvent(_player));
			}
		}
		
		public void AddXPGainToCrew(int xp)
		{
			foreach(Character character in ActiveCharacters)
			{
				// The rank cap is looked up inside the loop but has the same value for every
				// character. XP goes only to active characters, including the forced one.
				int levelThreshold = DataManager.Instance.GameConfiguration.RewardsConfiguration.GetCharacterLevelCapForRank(_player.Progression.Rank);
				character.AddXP(xp, levelThreshold);
			}
		}
		
		public int GetHighestCharacterLevel()
		{
			// Enumerable.Max and Min throw InvalidOperationException when there are no InCrew or
			// InFight characters.
			return InCrewCharacters.Max(character => character.Level);
		}

		public int GetLowestCharacterLevel()
		{
			return InCrewCharacters.Min(character => character.Level);
		}
		
		public Character GetCharacterByName(string name, bool includeLocked = false)
		{
			// With includeLocked the whole roster is searched. Otherwise only InCrew and InFight
			// characters are searched. The first match wins.
			return includeLocked ? _playerCharacters.FirstOrDefault(character => character.Name == name) : InCrewCharacters.FirstOrDefault(character => character.Name == name);
		}
		
		public Character GetCharacterById(string id, bool includeLocked = false){
			return includeLocked ? _playerCharacters.FirstOrDefault(character => character.Id == id) : InCrewCharacters.FirstOrDefault(character => character.Id == id);
		}
	}
}
