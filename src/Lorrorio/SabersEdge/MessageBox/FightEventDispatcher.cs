/*
 * Exposes one shared StartFightEvent, created with the dispatcher, through the explicitly
 * implemented IFightEventDispatcher property.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public class FightEventDispatcher : IFightEventDispatcher
    {
        #region Fields

        private StartFightEvent _onStartFight = new StartFightEvent();

        #endregion

        #region Properties

        StartFightEvent IFightEventDispatcher.OnStartFight { get { return _onStartFight; } }

        #endregion
    }
}
