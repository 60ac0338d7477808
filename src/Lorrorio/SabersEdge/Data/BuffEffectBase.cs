namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Base of the buff effects. Every hook does nothing by default, so an effect overrides only
    /// the moments it reacts to: applied, end of each turn, an ability used, removed.
    /// </summary>
    public abstract class BuffEffectBase
    {
        protected BuffEffectBase()
        {
        }

        public virtual void OnApply(BuffInfos infos)
        {
        }

        public virtual void OnEndOfTurn(BuffInfos infos)
        {
        }

        public virtual void OnAbility(BuffInfos infos, AbilityType abilityType)
        {
        }

        public virtual void OnRemove(BuffInfos infos)
        {
        }

        /// <summary>
        /// Effects that do not describe themselves show no line.
        /// </summary>
        public virtual string GetDescription(int level)
        {
            return string.Empty;
        }

        public virtual string GetLevelDiffDescription(int fromLevel, int toLevel)
        {
            return GetDescription(toLevel);
        }

        /// <summary>
        /// Whether the buff is named in the floating text of the given outcome because this effect
        /// changed it; by default it is not.
        /// </summary>
        public virtual bool ShouldShowOnAction(BuffEffectTextDisplayInfos infos)
        {
            return false;
        }
    }
}
