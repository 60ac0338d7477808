/*
 * Lists activation modes; Always is 0 and the default, followed by OnlyOnFocus and OnlyOnNormal.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum SkillEffectActivationType
    {
        Always,
        OnlyOnFocus,
        OnlyOnNormal
    }
}
