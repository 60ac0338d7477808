namespace Lorrorio.SabersEdge
{
	using System.Collections.Generic;
	using System.Linq;
	using Lorrorio.SabersEdge.AI;
	using Lorrorio.SabersEdge.Data;

	/// <summary>
	/// The player the encounters' enemies fight for: its crew holds the enemies of the current
	/// encounter, its bench the reinforcements, and its squad plays their turns.
	/// </summary>
	public class AIPlayer : Player
	{
		private readonly List<AIReinforcement> _reinforcements = new List<AIReinforcement>();
		private readonly AISquad _squad;

		public AIPlayer(string playerName) : base(playerName)
		{
			_crew = new PlayerCrew(this);
			_squad = new AISquad(this);
		}

		public List<AIReinforcement> Reinforcements
		{
			get { return _reinforcements; }
		}

		public AISquad Squad
		{
			get { return _squad; }
		}

		/// <summary>
		/// Readies the AI for a new encounter: an empty crew and an empty bench.
		/// </summary>
		public void Initialize()
		{
			_crew = new PlayerCrew(this);
			_reinforcements.Clear();
		}

		/// <summary>
		/// Plays the turn of the AI's fighter whose turn it is.
		/// </summary>
		public void Play()
		{
			_squad.Play();
		}

		/// <summary>
		/// The reinforcement leaves the bench and fights.
		/// </summary>
		public void ReinforcementJoin(CharacterComponent reinforcement)
		{
			AIReinforcement waiting = _reinforcements.FirstOrDefault(r => r.Character == reinforcement.Character);
			if (waiting != null)
			{
				_reinforcements.Remove(waiting);
			}
			_crew.AddToActiveCrew(reinforcement.Character);
		}

		/// <summary>
		/// The reinforcement leaves the bench without fighting.
		/// </summary>
		public void ReinforcementDismiss(Character character)
		{
			_reinforcements.RemoveAll(r => r.Character == character);
		}

		/// <summary>
		/// How the AI plays the given enemy: the behaviour and the weights of its abilities that
		/// the encounter gives it, else the configured default weights.
		/// </summary>
		public BehaviorType GetBehaviorType(Character character)
		{
			AIReinforcement reinforcement = _reinforcements.FirstOrDefault(r => r.Character == character);
			if (reinforcement != null)
			{
				return reinforcement.BehaviorType;
			}

			Enemy enemy = FindEnemy(character);
			return enemy == null ? BehaviorType.Default : enemy.BehaviorType;
		}

		public double GetActionModifier(Character character, AbilityType abilityType)
		{
			double modifier;
			Enemy enemy = FindEnemy(character);
			if (enemy != null && enemy.ActionModifiers != null && enemy.ActionModifiers.TryGetValue(abilityType, out modifier))
			{
				return modifier;
			}

			AIConfiguration configuration = DataManager.Instance.GameConfiguration.AIConfiguration;
			if (configuration != null && configuration.DefaultActionModifiers != null && configuration.DefaultActionModifiers.TryGetValue(abilityType, out modifier))
			{
				return modifier;
			}

			return 1.0;
		}

		private static Enemy FindEnemy(Character character)
		{
			Encounter encounter = TransitionManager.Instance == null ? null : TransitionManager.Instance.Encounter;
			if (encounter == null || character == null)
			{
				return null;
			}

			IEnumerable<Enemy> enemies = (encounter.Enemies ?? new List<Enemy>()).Concat(encounter.Reinforcements ?? new List<Enemy>());
			return enemies.FirstOrDefault(e => e.Character != null && e.Character.Id == character.Id);
		}
	}
}
