/*
 * Contract for a skill effect: it carries an Id and a SkillName and has one handler named for each
 * SkillTrigger member. Each handler takes that event's infos object and the target character. The
 * contract also builds description text for a single level or for a change between levels.
 */
using Lorrorio.SabersEdge.Skills;

namespace Lorrorio.SabersEdge.Data
{
    public interface ISkillEffectType : IComponent
    {
        string SkillName { get; set; }

        void OnSkill(SkillInfos infos, CharacterComponent target);
        void OnGameStart(GameStartInfos infos, CharacterComponent target);
        void OnTurnStart(TurnStartInfos infos, CharacterComponent target);
        void OnWillReceiveDamage(WillReceiveDamageInfos infos, CharacterComponent target);
        void OnHeal(HealInfos infos, CharacterComponent target);
        void OnAttack(AttackInfos infos, CharacterComponent target);
        void OnDefend(DefendInfos infos, CharacterComponent target);
        void OnApplyDamage(ApplyDamageInfos infos, CharacterComponent target);
        void OnReceiveDamage(ReceiveDamageInfos infos, CharacterComponent target);

        /// <summary>
        /// Both description methods take targeting text the caller has already localized; the diff
        /// variant takes a fromLevel and a toLevel instead of one level.
        /// </summary>
        string GetDescription(string localizedTargeting, int level);
        string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel);
    }
}
