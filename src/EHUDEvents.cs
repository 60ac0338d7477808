/// <summary>
/// A static relay through which HUD widgets report player input (the move button, a board cell, a
/// character cameo, the end-game and rematch buttons) and the end of a face transition. Each method
/// raises its matching event synchronously to whoever is subscribed at that moment and does nothing
/// when no one is. The class keeps no other state, so notifications arrive in exactly the order of
/// the calls.
/// </summary>
public sealed class EHUDEvents
{
	public delegate void MoveButtonClickedHandler();
	public static event MoveButtonClickedHandler MoveButtonClickedEvent;

	public delegate void MoveCellClickedHandler(BoardCell cell);
	public static event MoveCellClickedHandler MoveCellClickedEvent;

	public delegate void CameoClickedHandler(CameoComponent cameoComp);
	public static event CameoClickedHandler CameoClickedEvent;

	public delegate void FaceTransitionCompletedHandler();
	public static event FaceTransitionCompletedHandler FaceTransitionCompletedEvent;

	public delegate void EndGameClickedHandler();
	public static event EndGameClickedHandler EndGameClickedEvent;

	public delegate void RematchClickedHandler();
	public static event RematchClickedHandler RematchClickedEvent;

	public static void MoveButtonClicked()
	{
		if (MoveButtonClickedEvent != null) {
			MoveButtonClickedEvent();
		}
	}

	public static void MoveCellClicked(BoardCell cell)
	{
		if (MoveCellClickedEvent != null) {
			MoveCellClickedEvent(cell);
		}
	}

	public static void CameoClicked(CameoComponent cameoComp)
	{
		if (CameoClickedEvent != null) {
			CameoClickedEvent(cameoComp);
		}
	}

	public static void FaceTransitionCompleted()
	{
		if (FaceTransitionCompletedEvent != null) {
			FaceTransitionCompletedEvent();
		}
	}

	public static void EndGameClicked()
	{
		if (EndGameClickedEvent != null) {
			EndGameClickedEvent();
		}
	}

	public static void RematchClicked()
	{
		if (RematchClickedEvent != null) {
			RematchClickedEvent();
		}
	}
}
