namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// A buff effect as the data registers it, found by id from the buffs that use it.
    /// </summary>
    public interface IBuffEffect : IComponent
    {
        void OnApply(BuffInfos infos);
        void OnEndOfTurn(BuffInfos infos);
        void OnAbility(BuffInfos infos, AbilityType abilityType);
        void OnRemove(BuffInfos infos);

        string GetDescription(int level);
        string GetLevelDiffDescription(int fromLevel, int toLevel);
        bool ShouldShowOnAction(BuffEffectTextDisplayInfos infos);
    }
}
