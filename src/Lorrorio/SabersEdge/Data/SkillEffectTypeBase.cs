/*
 * Base of the skill effect types. It has nine virtual event hooks, each defaulting to
 * DefaultBehavior, which is empty here, so a subclass either overrides single events or overrides
 * DefaultBehavior to cover all the rest. Descriptions default to the empty string, and
 * ShowSkillActionText displays SkillName through a character's floating text.
 */
namespace Lorrorio.SabersEdge.Data
{
  public abstract class SkillEffectTypeBase
  {
    protected SkillEffectTypeBase() {
    }

    /// <summary>
    /// Null until assigned. The subclasses' ISkillEffectType.SkillName forwards here, and
    /// ShowSkillActionText and the subclasses read it.
    /// </summary>
    public string SkillName { get; set; }

    /// <summary>
    /// An override that does not call base skips DefaultBehavior for that event.
    /// SkillEffectTypeBoardSwap overrides OnSkill, OnAttack and OnDefend this way and puts its
    /// handling of the other events in DefaultBehavior.
    /// </summary>
    public virtual void OnSkill(Lorrorio.SabersEdge.Skills.SkillInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnGameStart(Lorrorio.SabersEdge.Skills.GameStartInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnTurnStart(Lorrorio.SabersEdge.Skills.TurnStartInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnWillReceiveDamage(Lorrorio.SabersEdge.Skills.WillReceiveDamageInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnHeal(Lorrorio.SabersEdge.Skills.HealInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnAttack(Lorrorio.SabersEdge.Skills.AttackInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnDefend(Lorrorio.SabersEdge.Skills.DefendInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnApplyDamage(Lorrorio.SabersEdge.Skills.ApplyDamageInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    public virtual void OnReceiveDamage(Lorrorio.SabersEdge.Skills.ReceiveDamageInfos infos, CharacterComponent target) {
      DefaultBehavior(infos, target);
    }

    // methode virutelle a redefinir par d'autres classe pour factoriser plusieurs evenements. Appeler avant chaque override pour pouvoir executer du code commun
    protected virtual void DefaultBehavior(Lorrorio.SabersEdge.Skills.BaseSkillInfos infos, CharacterComponent target) {
      // fait appel des qu'un des autre event est en cours. Permet d'avoir un code commun a plusiieurs type d'effet
    }

    /// <summary>
    /// Both description methods return an empty string unless overridden.
    /// </summary>
    public virtual string GetDescription(string localizedTargeting, int level) {
      return string.Empty;
    }

    public virtual string GetLevelDiffDescription(string localizedTargeting, int fromLevel, int toLevel) {
      return string.Empty;
    }

    /// <summary>
    /// isPositive chooses whether SkillName goes into TraitNamePlayer or TraitNameEnemy; the other
    /// name is left at its default.
    /// </summary>
    protected void ShowSkillActionText(CharacterComponent characterComponent, bool isPositive) {
      Lorrorio.SabersEdge.Skills.ActionInfos actionInfos = new Lorrorio.SabersEdge.Skills.ActionInfos();
      if (isPositive) {
        actionInfos.TraitNamePlayer = SkillName;
      } else {
        actionInfos.TraitNameEnemy = SkillName;
      }
      characterComponent.HealthComponent.FloatingTextComponent.ShowActionText(actionInfos);
    }
  }
}
