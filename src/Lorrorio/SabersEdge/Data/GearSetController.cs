namespace Lorrorio.SabersEdge.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// The weapons of a character's current gear set: the melee and the ranged requirement give
    /// the weapon types, their looks at the required rarity, and, once equipped, the power of that
    /// rarity. Read from the character each time, so a new gear set level or a newly equipped
    /// piece shows at once.
    /// </summary>
    public class GearSetController
    {
        private readonly Character _character;

        public GearSetController(Character character)
        {
            _character = character;
        }

        public WeaponType MeleeWeaponType
        {
            get { return GetWeaponType(GearType.Melee); }
        }

        public WeaponType RangedWeaponType
        {
            get { return GetWeaponType(GearType.Range); }
        }

        public GearVisual MeleeGearVisual
        {
            get { return GetGearVisual(GearType.Melee); }
        }

        public GearVisual RangedGearVisual
        {
            get { return GetGearVisual(GearType.Range); }
        }

        /// <summary>
        /// The power modifier of the gear rarity of the equipped weapon of that kind; 1 when it is
        /// not equipped or its rarity has no modifier.
        /// </summary>
        public double GetPowerModifier(GearType gearType)
        {
            int index;
            GearSetRequirement requirement = GetRequirement(gearType, out index);
            List<bool> progression = _character.CurrentGearSetProgression;
            if (requirement == null || progression == null || index >= progression.Count || !progression[index])
            {
                return 1.0;
            }

            RarityLevelConfiguration configuration = RarityLevelConfiguration.GetGearRarityConfiguration(requirement.RarityLevel);
            return configuration == null || configuration.ModifierPOW <= 0 ? 1.0 : configuration.ModifierPOW;
        }

        private WeaponType GetWeaponType(GearType gearType)
        {
            int index;
            GearSetRequirement requirement = GetRequirement(gearType, out index);
            return requirement == null ? null : requirement.WeaponType;
        }

        private GearVisual GetGearVisual(GearType gearType)
        {
            int index;
            GearSetRequirement requirement = GetRequirement(gearType, out index);
            return requirement == null || requirement.WeaponType == null ? null : requirement.WeaponType.GetGearVisual(requirement.RarityLevel);
        }

        /// <summary>
        /// The first requirement of the current gear set whose weapon is of that kind, with its
        /// place in the set.
        /// </summary>
        private GearSetRequirement GetRequirement(GearType gearType, out int index)
        {
            index = -1;
            GearSet gearSet = _character.CurrentGearSet;
            if (gearSet == null || gearSet.Requirements == null)
            {
                return null;
            }

            for (int i = 0; i < gearSet.Requirements.Count; i++)
            {
                GearSetRequirement requirement = gearSet.Requirements[i];
                if (requirement.WeaponType != null && requirement.WeaponType.GearType == gearType)
                {
                    index = i;
                    return requirement;
                }
            }

            return null;
        }
    }
}
