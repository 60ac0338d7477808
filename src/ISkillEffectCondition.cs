/*
 * Component condition that is tested against ConditionInfos and can give a readable description of
 * itself.
 */
using Lorrorio.SabersEdge.Data;

public interface ISkillEffectCondition : IComponent
{
    bool Test(ConditionInfos infos);
    string GetDescription();
}
