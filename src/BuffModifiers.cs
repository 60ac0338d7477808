using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// What the active buffs change on a fighter: stat bonuses, blocked or forced abilities, lost
/// action points and being a forced target. Buff effects add a change when applied and send the
/// opposite change when removed, so every count and sum goes back to zero.
/// </summary>
public class BuffModifiers
{
	/// <summary>
	/// Stat bonuses against the opponents of the given profiles; one entry per profile list, the
	/// list being the one the buff effect keeps.
	/// </summary>
	private class StatsEntry
	{
		public List<CharacterProfileInfo> Profiles;
		public CombatStats Stats = new CombatStats();
		public CombatStatsRatios Ratios = new CombatStatsRatios();
	}

	private readonly List<StatsEntry> _entries = new List<StatsEntry>();
	private readonly Dictionary<AbilityType, int> _blockedAbilities = new Dictionary<AbilityType, int>();
	private readonly Dictionary<AbilityType, int> _forcedAbilities = new Dictionary<AbilityType, int>();
	private int _actionPointsRemoved;
	private int _forcedTarget;

	#region Stats

	public void ModifyCombatStats(List<CharacterProfileInfo> profiles, CombatStats modifier)
	{
		StatsEntry entry = GetEntry(profiles);
		Add(entry.Stats, modifier);
	}

	public void ModifyCombatStatsPercentage(List<CharacterProfileInfo> profiles, CombatStatsRatios modifier)
	{
		StatsEntry entry = GetEntry(profiles);
		Add(entry.Ratios, modifier);
	}

	/// <summary>
	/// The flat bonuses that hold against an opponent of the given profile; with no opponent,
	/// every bonus that names profiles.
	/// </summary>
	public CombatStats GetCombatStatsBonus(CharacterProfileInfo opponentProfile)
	{
		CombatStats bonus = new CombatStats();
		foreach (StatsEntry entry in _entries.Where(e => AppliesTo(e, opponentProfile)))
		{
			Add(bonus, entry.Stats);
		}
		return bonus;
	}

	/// <summary>
	/// The percentage bonuses (0.25 for +25%) that hold against an opponent of the given profile;
	/// with no opponent, every bonus that names profiles.
	/// </summary>
	public CombatStatsRatios GetCombatStatsMultiplierBonus(CharacterProfileInfo opponentProfile)
	{
		CombatStatsRatios bonus = new CombatStatsRatios();
		foreach (StatsEntry entry in _entries.Where(e => AppliesTo(e, opponentProfile)))
		{
			Add(bonus, entry.Ratios);
		}
		return bonus;
	}

	/// <summary>
	/// A bonus that names no profile never applies; one that does applies to an opponent matching
	/// any of them.
	/// </summary>
	private static bool AppliesTo(StatsEntry entry, CharacterProfileInfo opponentProfile)
	{
		if (entry.Profiles == null || entry.Profiles.Count == 0)
		{
			return false;
		}

		return opponentProfile == null || entry.Profiles.Any(p => opponentProfile.Matches(p));
	}

	private StatsEntry GetEntry(List<CharacterProfileInfo> profiles)
	{
		StatsEntry entry = _entries.FirstOrDefault(e => ReferenceEquals(e.Profiles, profiles));
		if (entry == null)
		{
			entry = new StatsEntry { Profiles = profiles };
			_entries.Add(entry);
		}
		return entry;
	}

	private static void Add(CombatStats total, CombatStats modifier)
	{
		total.Melee += modifier.Melee;
		total.Ranged += modifier.Ranged;
		total.Faction += modifier.Faction;
		total.Special += modifier.Special;
		total.Health += modifier.Health;
		total.HealingRatio += modifier.HealingRatio;
		total.ShieldRatio += modifier.ShieldRatio;
		total.MeleeDefenseRatio += modifier.MeleeDefenseRatio;
		total.RangedDefenseRatio += modifier.RangedDefenseRatio;
		total.SpecialDefenseRatio += modifier.SpecialDefenseRatio;
		total.FactionDefenseRatio += modifier.FactionDefenseRatio;
		total.ResistanceRatio += modifier.ResistanceRatio;
		total.CriticalHitRatio += modifier.CriticalHitRatio;
		total.FumbleHitRatio += modifier.FumbleHitRatio;
		total.SpeedRatio += modifier.SpeedRatio;
		total.ModifierPOW += modifier.ModifierPOW;
		total.SpeedAtStart += modifier.SpeedAtStart;
	}

	private static void Add(CombatStatsRatios total, CombatStatsRatios modifier)
	{
		total.Melee += modifier.Melee;
		total.Ranged += modifier.Ranged;
		total.Faction += modifier.Faction;
		total.Special += modifier.Special;
		total.Health += modifier.Health;
		total.HealingRatio += modifier.HealingRatio;
		total.ShieldRatio += modifier.ShieldRatio;
		total.MeleeDefenseRatio += modifier.MeleeDefenseRatio;
		total.RangedDefenseRatio += modifier.RangedDefenseRatio;
		total.SpecialDefenseRatio += modifier.SpecialDefenseRatio;
		total.FactionDefenseRatio += modifier.FactionDefenseRatio;
		total.ResistanceRatio += modifier.ResistanceRatio;
		total.CriticalHitRatio += modifier.CriticalHitRatio;
		total.FumbleHitRatio += modifier.FumbleHitRatio;
		total.SpeedRatio += modifier.SpeedRatio;
		total.ModifierPOW += modifier.ModifierPOW;
		total.SpeedAtStart += modifier.SpeedAtStart;
	}

	#endregion

	#region Permissions

	/// <summary>
	/// Healing is impossible once the healing bonuses take away all of it (-100% or less).
	/// </summary>
	public bool CanBeHealed()
	{
		return 1 + GetCombatStatsBonus(null).HealingRatio > 0;
	}

	/// <summary>
	/// Full resistance (100% or more) makes a fighter immune to harmful buffs; helpful and stats
	/// buffs always take.
	/// </summary>
	public bool CanBeBuffed(BuffConnotation connotation)
	{
		if (connotation != BuffConnotation.Negative)
		{
			return true;
		}

		return GetCombatStatsBonus(null).ResistanceRatio < 1;
	}

	public bool CanMove()
	{
		return CanUseAbilityType(AbilityType.Move);
	}

	/// <summary>
	/// A blocked ability cannot be used; while some abilities are forced, only those can.
	/// </summary>
	public bool CanUseAbilityType(AbilityType abilityType)
	{
		if (Count(_blockedAbilities, abilityType) > 0)
		{
			return false;
		}

		bool anyForced = _forcedAbilities.Values.Any(count => count > 0);
		return !anyForced || Count(_forcedAbilities, abilityType) > 0;
	}

	/// <summary>
	/// Blocks nest: an ability blocked twice stays blocked until both blocks are lifted.
	/// </summary>
	public void SetBlockAbilityType(bool blocked, AbilityType abilityType)
	{
		Change(_blockedAbilities, abilityType, blocked);
	}

	public void SetForceAbilityType(bool forced, AbilityType abilityType)
	{
		Change(_forcedAbilities, abilityType, forced);
	}

	private static int Count(Dictionary<AbilityType, int> counts, AbilityType abilityType)
	{
		int count;
		return counts.TryGetValue(abilityType, out count) ? count : 0;
	}

	private static void Change(Dictionary<AbilityType, int> counts, AbilityType abilityType, bool add)
	{
		int count = Count(counts, abilityType) + (add ? 1 : -1);
		counts[abilityType] = count < 0 ? 0 : count;
	}

	#endregion

	#region Turn

	/// <summary>
	/// Positive quantities take action points away, negative ones give them back.
	/// </summary>
	public void UpdateActionPointsRemoved(int quantity)
	{
		_actionPointsRemoved += quantity;
		if (_actionPointsRemoved < 0)
		{
			_actionPointsRemoved = 0;
		}
	}

	/// <summary>
	/// A fighter whose action point is taken loses its turns while the buff lasts.
	/// </summary>
	public int ActionPointsRemoved
	{
		get { return _actionPointsRemoved; }
	}

	/// <summary>
	/// A forced target is the one the other side has to aim at first.
	/// </summary>
	public bool IsForcedTarget()
	{
		return _forcedTarget > 0;
	}

	public void SetForcedTarget(bool forced)
	{
		_forcedTarget += forced ? 1 : -1;
		if (_forcedTarget < 0)
		{
			_forcedTarget = 0;
		}
	}

	#endregion
}
