/*
 * Fight dispatcher exposing one read-only StartFightEvent.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFightEventDispatcher
    {
        StartFightEvent OnStartFight { get; }
    }
}
