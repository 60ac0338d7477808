/*
 * A static relay for grid notifications. Combos, reinforcements, consumed exotic tiles and the end
 * of their feedback reach current subscribers during the call, while grid state changes are
 * deferred. No state is kept between calls, and each raise is skipped when nothing is subscribed.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System.Collections;

public sealed class EGridEvents
{
	public delegate void ComboEventHandler(ComboInfo combo, bool isMainPlayer);
	public static event ComboEventHandler ComboEvent;

	public delegate void ReinforcementEventHandler(GridFaceComponent faceComp, bool dismiss);
	public static event ReinforcementEventHandler ReinforcementEvent;

	public delegate void ExoticTileEventHandler(GridFaceComponent faceComp, ETileTypeId type, int value);
	public static event ExoticTileEventHandler ExoticTileConsumedEvent;

	public delegate void ExoticTileFeedbackCompletedEventHandler(ETileTypeId type, int value);
	public static event ExoticTileFeedbackCompletedEventHandler ExoticTileFeedbackCompletedEvent;

	public delegate void GridStateChangedHandler(GridState state);
	public static event GridStateChangedHandler GridStateChangedEvent;

	public static void Combo(ComboInfo combo, bool isMainPlayer)
	{
		if (ComboEvent != null) {
			ComboEvent(combo, isMainPlayer);
		}
	}

	public static void Reinforcement(GridFaceComponent faceComp, bool dismiss)
	{
		if (ReinforcementEvent != null) {
			ReinforcementEvent(faceComp, dismiss);
		}
	}

	public static void ExoticTileConsumed(GridFaceComponent faceComp, ETileTypeId type, int value)
	{
		if (ExoticTileConsumedEvent != null) {
			ExoticTileConsumedEvent(faceComp, type, value);
		}
	}

	public static void ExoticTileFeedbackCompleted(ETileTypeId type, int value)
	{
		if (ExoticTileFeedbackCompletedEvent != null) {
			ExoticTileFeedbackCompletedEvent(type, value);
		}
	}

	public static void GridStateChanged(GridState state)
	{
		// This starts the deferred raise at once and returns. The event fires only after
		// DelayGridStateChanged passes its first yield, so subscribers never run inside the
		// caller's own call chain.
		new Task(DelayGridStateChanged(state), autoStart: true);
	}

	private static IEnumerator DelayGridStateChanged(GridState state)
	{
		yield return null;
		// The subscriber check happens after the yield, so handlers added between the call and the
		// raise still receive the state.
		if (GridStateChangedEvent != null) {
			GridStateChangedEvent(state);
		}
	}
}
