// Stands in for the game's server: makes a player's character record (the game's CharacterItem) from its
// template, and changes its crew state and gear set level as the game's Character does.
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public static class CharacterFactory
    {
        /// <summary>
        /// A character the player holds no more than shards of: the template's level (at least 1),
        /// rarity, skill levels and gear set level (at least 1), locked, without shards, with nothing of
        /// its gear set equipped.
        /// </summary>
        public static CharacterItem NewLocked(Character template, GameDataCatalog data)
        {
            int level = Math.Max(template.Level, 1);
            return new CharacterItem
            {
                StaticId = template.Id,
                Level = level,
                XpForNextLevel = data.GetXpForNextLevel(level),
                CrewState = CharacterCrewState.Locked,
                Rarity = template.Rarity,
                MeleeSkillLevel = template.MeleeSkillLevel,
                RangedSkillLevel = template.RangedSkillLevel,
                SpecialSkillLevel = template.SpecialSkillLevel,
                FactionSkillLevel = template.FactionSkillLevel,
                Shards = 0,
                GearSetLevel = Math.Max(template.GearSetLevel, 1),
                CurrentGearSetProgression = null
            };
        }

        /// <summary>
        /// Joins the crew, in reserve (as the game's PlayerCrew adds a new character).
        /// </summary>
        public static void Unlock(CharacterItem item, Character template)
        {
            item.CrewState = CharacterCrewState.InCrew;
        }

        /// <summary>
        /// Moves to the gear set of that level (kept within the template's sets), with nothing of it
        /// equipped.
        /// </summary>
        public static void SetGearSetLevel(CharacterItem item, Character template, int gearSetLevel)
        {
            int count = template.GearSets == null ? 1 : Math.Max(template.GearSets.Count, 1);
            item.GearSetLevel = Math.Min(Math.Max(gearSetLevel, 1), count);
            item.CurrentGearSetProgression = null;
        }

        /// <summary>
        /// The gear set the character works on (as the game's Character.CurrentGearSet); null when the
        /// template has none.
        /// </summary>
        public static GearSet CurrentGearSet(CharacterItem item, Character template)
        {
            if (template.GearSets == null || template.GearSets.Count == 0)
            {
                return null;
            }

            int index = Math.Min(Math.Max(item.GearSetLevel - 1, 0), template.GearSets.Count - 1);
            return template.GearSets[index];
        }

        /// <summary>
        /// Adds XP, levelling up while the level stays below the cap; XP left at the cap is dropped (as
        /// the game's Character.AddXP). XpForNextLevel counts down.
        /// </summary>
        public static void AddXp(CharacterItem item, int xp, int levelCap, GameDataCatalog data)
        {
            while (xp > 0 && item.Level < levelCap)
            {
                if (xp < item.XpForNextLevel)
                {
                    item.XpForNextLevel -= xp;
                    return;
                }

                xp -= item.XpForNextLevel;
                item.Level++;
                item.XpForNextLevel = data.GetXpForNextLevel(item.Level);
                if (item.XpForNextLevel <= 0)
                {
                    // No XP is set for the next level: the data has no level beyond this one.
                    return;
                }
            }
        }
    }
}
