/*
 * Lists targeting kinds; None is 0 and the default, and the rest select self, allies or enemies.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum TargetingType
    {
        None,
        Self,
        AllAllies,
        TargetedEnemy,
        AllEnemies,
        AllAlliesButSelf,
        AllEnemiesButTarget
    }
}
