using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Spawns the attribute views of a character's tooltip: its four abilities with their skill levels,
/// then its traits. Views for a character on the board come from the in-game UI pool, the others
/// from the world UI pool, and go back to the same pool.
/// </summary>
public static class AttributeSpawner
{
	private static readonly AbilityType[] kAbilities = { AbilityType.AttackMelee, AbilityType.AttackRanged, AbilityType.Special, AbilityType.Faction };

	/// <summary>
	/// A character on the board: the traits it has unlocked.
	/// </summary>
	public static List<UICharacterAttributeComponent> SpawnAttributeViews(CharacterComponent characterComponent, UICharacterAttributeComponent prefab)
	{
		return SpawnAttributeViews(characterComponent.Character, prefab, false, true);
	}

	/// <summary>
	/// A character outside the board; showLockedTraits also lists the traits it has not unlocked.
	/// </summary>
	public static List<UICharacterAttributeComponent> SpawnAttributeViews(Character character, UICharacterAttributeComponent prefab, bool showLockedTraits = false)
	{
		return SpawnAttributeViews(character, prefab, showLockedTraits, false);
	}

	/// <summary>
	/// A trait is unlocked once the character reaches the first level its skill asks for; one that
	/// asks for none is always unlocked. Locked traits are left out unless showLockedTraits.
	/// </summary>
	public static List<UICharacterAttributeComponent> SpawnTraitsAttributes(Character character, IEnumerable<Skill> traits, UICharacterAttributeComponent prefab, bool showLockedTraits, bool inGame)
	{
		List<UICharacterAttributeComponent> views = new List<UICharacterAttributeComponent>();
		if (traits == null)
		{
			return views;
		}

		foreach (Skill trait in traits)
		{
			if (trait == null)
			{
				continue;
			}

			int unlockLevel = GetUnlockLevel(trait);
			bool unlocked = character.Level >= unlockLevel;
			if (!unlocked && !showLockedTraits)
			{
				continue;
			}

			UICharacterAttributeComponent view = Spawn(prefab, inGame);
			view.InitTrait(trait, unlocked, unlockLevel);
			views.Add(view);
		}

		return views;
	}

	private static List<UICharacterAttributeComponent> SpawnAttributeViews(Character character, UICharacterAttributeComponent prefab, bool showLockedTraits, bool inGame)
	{
		List<UICharacterAttributeComponent> views = new List<UICharacterAttributeComponent>();
		foreach (AbilityType ability in kAbilities)
		{
			UICharacterAttributeComponent view = Spawn(prefab, inGame);
			view.InitAbility(ability, character.GetSkillLevel(ability));
			views.Add(view);
		}

		views.AddRange(SpawnTraitsAttributes(character, character.TraitSkills, prefab, showLockedTraits, inGame));
		return views;
	}

	private static int GetUnlockLevel(Skill skill)
	{
		if (skill.SkillLevelsInfo == null || skill.SkillLevelsInfo.CharacterLevelRequirements == null || skill.SkillLevelsInfo.CharacterLevelRequirements.Count == 0)
		{
			return 0;
		}
		return skill.SkillLevelsInfo.CharacterLevelRequirements[0];
	}

	private static UICharacterAttributeComponent Spawn(UICharacterAttributeComponent prefab, bool inGame)
	{
		Transform view = PoolManager.Pools[inGame ? Pools.InGameUI : Pools.WorldUI].Spawn(prefab.transform);
		return view.GetComponent<UICharacterAttributeComponent>();
	}
}
