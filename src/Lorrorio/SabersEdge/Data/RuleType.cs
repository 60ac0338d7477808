/*
 * Lists targeting rule kinds numbered by position, from None 0 to SelfAllAlliesNotFullLife 22;
 * None is the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum RuleType
    {
        None,
        Self,
        SelfCrossNotFullLife,
        /// <summary>
        /// No rule carries an explicit value, so reordering or inserting members changes every
        /// stored number after that point.
        /// </summary>
        ForwardSixCell,
        ForwardCollisionBlockable,
        ForwardCollisionUnblockable,
        AllOpponents,
        ForwardAllCellsSameRowBlockable,
        ForwardSixCellAllNonObstacle,
        ForwardFirstEnemyOverObstacle,
        SelfCrossAlive,
        LastEnemyBlockable,
        ForwardAllSameRowOverObstacleAllyBlock,
        CannonSpreadThree,
        ForwardThreeCellCenterNotObstacle,
        BackThreeCellCenterNotObstacle,
        SelfHeal,
        ZapGrenade,
        SelfCrossNotFullDefence,
        ForwardCrossUnblockable,
        BossRush,
        SelfAllAllies,
        SelfAllAlliesNotFullLife
    }
}
