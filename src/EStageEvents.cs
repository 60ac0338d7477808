/*
 * A static relay for stage flow. GameOver and ForceStageState reach subscribers during the call,
 * whereas StageStateChanged and FinishStageState go to a Task that raises them only after one
 * yield. Because of this, a forced state raised in the same call chain arrives before a normal
 * state change requested earlier. No other state is kept.
 */
using Lorrorio.Core;
using System.Collections;

public sealed class EStageEvents
{
	public delegate void GameOverHandler(EncounterCompletedResult result);
	public static event GameOverHandler GameOverEvent;

	public delegate void StageStateChangedHandler(StageState state);
	public static event StageStateChangedHandler StageStateChangedEvent;

	public delegate void FinishStageStateHandler();
	public static event FinishStageStateHandler FinishStageStateEvent;

	public delegate void ForceStageStateHandler(StageState state);
	public static event ForceStageStateHandler ForceStageStateEvent;

	public static void GameOver(EncounterCompletedResult result)
	{
		if(GameOverEvent != null)
		{
			GameOverEvent(result);
		}
	}

	public static void StageStateChanged(StageState state)
	{
		new Task(DelayStageStateChanged(state), autoStart: true);
	}

	private static IEnumerator DelayStageStateChanged(StageState state)
	{
		yield return null;
		if (StageStateChangedEvent != null) {
			StageStateChangedEvent(state);
		}
	}

	public static void FinishStageState()
	{
		// This uses the same one-yield deferral as StageStateChanged, but carries no payload;
		// subscribers are looked up only after the yield.
		new Task(DelayStageStateCompleted(), autoStart: true);
	}

	private static IEnumerator DelayStageStateCompleted()
	{
		yield return null;
		if (FinishStageStateEvent != null) {
			FinishStageStateEvent();
		}
	}

	public static void ForceStageState(StageState state)
	{
		if(ForceStageStateEvent != null)
		{
			ForceStageStateEvent(state);
		}
	}
}
