// Stands in for the game's server: the upgrades bought in the store (skill, weapon fusion, XP packs,
// character unlock and rarity, gear set slots and gear set), checked and priced from the game data
// templates, answered with the new profile and inventory.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class UpgradeEndpoints
    {
        private readonly ServerContext _context;

        public UpgradeEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("POST", "/store/transaction/skill/upgrade", true, UpgradeSkill);
            router.Add("POST", "/store/transaction/weapon/upgrade", true, UpgradeWeapon);
            router.Add("POST", "/store/transaction/xp/upgrade", true, UpgradeXp);
            router.Add("POST", "/store/transaction/character/upgrade", true, UpgradeCharacterRarity);
            router.Add("POST", "/store/transaction/gearslots/upgrade", true, EquipGearSetSlots);
            router.Add("POST", "/store/transaction/gearset/upgrade", true, UpgradeGearSet);
        }

        /// <summary>
        /// One more level of the character's skill of that ability, while the skill has a further level
        /// whose character level requirement the character meets (the requirement of level n is the
        /// skill's n-th). The game data prices no skill level, so it costs nothing.
        /// </summary>
        private ServerResponse UpgradeSkill(ServerRequest request)
        {
            ServiceRequestStoreSkillUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            CharacterItem character = _context.State.FindCharacter(message.Character_id);
            Skill skill = _context.Data.GetSkill(message.Skill_id);
            if (character == null || character.CrewState == CharacterCrewState.Locked || skill == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            int level;
            switch (message.Skill_type)
            {
                case AbilityType.AttackMelee: level = character.MeleeSkillLevel; break;
                case AbilityType.AttackRanged: level = character.RangedSkillLevel; break;
                case AbilityType.Special: level = character.SpecialSkillLevel; break;
                case AbilityType.Faction: level = character.FactionSkillLevel; break;
                default: return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            List<int> requirements = skill.SkillLevelsInfo == null ? null : skill.SkillLevelsInfo.CharacterLevelRequirements;
            if (requirements == null || level < 0 || level >= requirements.Count || character.Level < requirements[level])
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            switch (message.Skill_type)
            {
                case AbilityType.AttackMelee: character.MeleeSkillLevel = level + 1; break;
                case AbilityType.AttackRanged: character.RangedSkillLevel = level + 1; break;
                case AbilityType.Special: character.SpecialSkillLevel = level + 1; break;
                case AbilityType.Faction: character.FactionSkillLevel = level + 1; break;
            }

            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Fuses one weapon of the target stack with the materials (one unit per id, of the target's
        /// rarity, as many as the upgrade configuration requires) into one weapon of the same type and
        /// the next rarity, for the rarity's doubloon cost (GearUpgradeParameters). A Unique weapon goes no
        /// higher. 406 when the doubloons do not suffice.
        /// </summary>
        private ServerResponse UpgradeWeapon(ServerRequest request)
        {
            ServiceRequestStoreWeaponUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            GearItem target = state.FindGear(message.Weapon_id);
            List<string> materialIds = message.Material_ids ?? new List<string>();
            if (target == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }
            if (target.Rarity >= RarityLevel.Unique)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            int required = Math.Max(_context.Data.GetGearUpgradePointsRequired(target.Rarity), 1);
            if (materialIds.Count < required)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            // Units taken from each stack: the target's own unit, then one per material.
            var units = new Dictionary<GearItem, int> { { target, 1 } };
            foreach (string id in materialIds)
            {
                GearItem material = state.FindGear(id);
                if (material == null || material.Rarity != target.Rarity)
                {
                    return ServerResponse.Status(ServerResponse.StatusBadRequest);
                }

                int taken;
                units.TryGetValue(material, out taken);
                units[material] = taken + 1;
            }

            if (units.Any(entry => entry.Key.Quantity < entry.Value))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            Currency cost = new Currency { Doubloons = _context.Data.GetGearUpgradeCost(target.Rarity) };
            if (!state.Wallet.CanPay(cost))
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            state.Wallet.Pay(cost);
            string weaponTypeId = target.WeaponTypeId;
            RarityLevel nextRarity = target.Rarity + 1;
            foreach (var entry in units)
            {
                state.RemoveGear(entry.Key, entry.Value);
            }
            state.AddGear(weaponTypeId, nextRarity, 1);

            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Uses the XP packs on the character: their XP (value times quantity) levels it up to the level
        /// cap of the player's rank, XP beyond the cap being lost. 409 when the player does not hold the
        /// packs.
        /// </summary>
        private ServerResponse UpgradeXp(ServerRequest request)
        {
            ServiceRequestStoreXpUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            CharacterItem character = state.FindCharacter(message.Character_id);
            Dictionary<string, int> quantities = message.Xp_pack_quantities_by_id;
            if (character == null || character.CrewState == CharacterCrewState.Locked || quantities == null || quantities.Count == 0)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            int xp = 0;
            foreach (var quantity in quantities)
            {
                XpPack template = _context.Data.GetXpPack(quantity.Key);
                if (template == null || quantity.Value <= 0)
                {
                    return ServerResponse.Status(ServerResponse.StatusBadRequest);
                }

                XpPackItem held = state.FindXpPack(quantity.Key);
                if (held == null || held.Quantity < quantity.Value)
                {
                    return ServerResponse.Status(ServerResponse.StatusConflict);
                }

                xp += template.Value * quantity.Value;
            }

            foreach (var quantity in quantities)
            {
                state.RemoveXpPacks(state.FindXpPack(quantity.Key), quantity.Value);
            }

            CharacterFactory.AddXp(character, xp, _context.Data.GetCharacterLevelCap(state.Rank), _context.Data);
            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Spends shards on the character (Character.ShardsForNextUpgrade): a locked one joins the crew for
        /// its unlock shards, a crew member goes to the next rarity for the shards its rarity's entry
        /// takes; a Unique one, or one whose rarity has no entry, goes no higher (409). 406 when the
        /// shards do not suffice.
        /// </summary>
        private ServerResponse UpgradeCharacterRarity(ServerRequest request)
        {
            ServiceRequestBuyCharacterRarityUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            CharacterItem character = _context.State.FindCharacter(message.Character_id);
            Character template = character == null ? null : _context.Data.GetCharacter(character.StaticId);
            if (template == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            CharacterUpgradeRequirements requirements = template.CharacterUpgradeRequirements;
            bool locked = character.CrewState == CharacterCrewState.Locked;
            if (!locked && character.Rarity >= RarityLevel.Unique)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            int shards = requirements == null ? 0 : locked ? requirements.Unlock : requirements.RequirementsForNextRarity(character.Rarity);
            if (!locked && shards <= 0)
            {
                // The templates price no next rarity for this one.
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }
            if (character.Shards < shards)
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            character.Shards -= shards;
            if (locked)
            {
                CharacterFactory.Unlock(character, template);
            }
            else
            {
                character.Rarity = character.Rarity + 1;
            }

            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Equips the slots of the character's current gear set: each named requirement takes its
        /// quantity of gear of its weapon type and rarity from the inventory and counts as equipped. 409
        /// for a slot already equipped, 406 when the inventory lacks the gear.
        /// </summary>
        private ServerResponse EquipGearSetSlots(ServerRequest request)
        {
            ServiceRequestStoreGearSlotsUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            CharacterItem character = state.FindCharacter(message.Character_id);
            Character template = character == null ? null : _context.Data.GetCharacter(character.StaticId);
            GearSet gearSet = template == null ? null : CharacterFactory.CurrentGearSet(character, template);
            List<int> indices = message.Gear_slot_indices;
            if (gearSet == null || gearSet.Requirements == null || character.CrewState == CharacterCrewState.Locked
                || indices == null || indices.Count == 0)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            int slotCount = gearSet.Requirements.Count;
            if (indices.Distinct().Count() != indices.Count || indices.Any(index => index < 0 || index >= slotCount))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            List<bool> progression = character.CurrentGearSetProgression;
            if (progression != null && indices.Any(index => index < progression.Count && progression[index]))
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            var units = new Dictionary<GearItem, int>();
            foreach (int index in indices)
            {
                GearSetRequirement requirement = gearSet.Requirements[index];
                GearItem stack = state.FindGearStack(requirement.WeaponTypeId, requirement.RarityLevel);
                if (stack == null)
                {
                    return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
                }

                int taken;
                units.TryGetValue(stack, out taken);
                units[stack] = taken + Math.Max(requirement.Quantity, 1);
            }

            if (units.Any(entry => entry.Key.Quantity < entry.Value))
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            foreach (var entry in units)
            {
                state.RemoveGear(entry.Key, entry.Value);
            }

            var equipped = new List<bool>(Enumerable.Repeat(false, slotCount));
            if (progression != null)
            {
                for (int i = 0; i < Math.Min(progression.Count, slotCount); i++)
                {
                    equipped[i] = progression[i];
                }
            }
            foreach (int index in indices)
            {
                equipped[index] = true;
            }
            character.CurrentGearSetProgression = equipped;

            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Moves the character to its next gear set once every slot of the current one is equipped
        /// (Character.IsReadyToUpgrade); 409 otherwise or when there is no next set.
        /// </summary>
        private ServerResponse UpgradeGearSet(ServerRequest request)
        {
            ServiceRequestStoreCharacterUpgrade message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            CharacterItem character = _context.State.FindCharacter(message.Character_id);
            Character template = character == null ? null : _context.Data.GetCharacter(character.StaticId);
            if (template == null || character.CrewState == CharacterCrewState.Locked)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            List<bool> progression = character.CurrentGearSetProgression;
            bool complete = progression != null && progression.Count > 0 && progression.All(equipped => equipped);
            if (!complete || template.GearSets == null || character.GearSetLevel >= template.GearSets.Count)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            CharacterFactory.SetGearSetLevel(character, template, Math.Max(character.GearSetLevel, 1) + 1);
            return ServerResponse.Ok(_context.Transaction());
        }
    }
}
