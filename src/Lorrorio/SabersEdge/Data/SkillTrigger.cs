/*
 * Skill triggers run 0 to 6; OnHeal is pinned at 8, leaving 7 unnamed, and OnWillReceiveDamage is
 * 9.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
	public enum SkillTrigger
	{
		OnSkill,
		OnGameStart,
		OnTurnStart,
		OnAttack,
		OnDefend,
		OnApplyDamage,
		OnReceiveDamage,
        OnHeal = 8,
        OnWillReceiveDamage
	}
}
