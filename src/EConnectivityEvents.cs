/// <summary>
/// A static relay for tile-drag notifications. Input code calls TileDragStarted, TileDragUpdated
/// and TileDragStopped with the slot involved, and DragStopped without a slot, and each method
/// raises its event synchronously to current subscribers. Nothing is stored between calls, and a
/// raise with no subscribers is skipped.
/// </summary>
public sealed class EConnectivityEvents
{
	public delegate void TileDragStartedHandler(SlotComponent slot);
	public static event TileDragStartedHandler TileDragStartedEvent;

	public delegate void TileDragUpdatedHandler(SlotComponent slot);
	public static event TileDragUpdatedHandler TileDragUpdatedEvent;
	
	public delegate void TileDragStoppedHandler(SlotComponent slot);
	public static event TileDragStoppedHandler TileDragStoppedEvent;
	
	public delegate void DragStoppedHandler();
	public static event DragStoppedHandler DragStoppedEvent;

	public static void TileDragStarted(SlotComponent slot)
	{
		if (TileDragStartedEvent != null) {
			TileDragStartedEvent(slot);
		}
	}
	
	public static void TileDragUpdated(SlotComponent slot)
	{
		if (TileDragUpdatedEvent != null) {
			TileDragUpdatedEvent(slot);
		}
	}
	
	public static void TileDragStopped(SlotComponent slot)
	{
		if (TileDragStoppedEvent != null) {
			TileDragStoppedEvent(slot);
		}
	}
	
	public static void DragStopped()
	{
		if (DragStoppedEvent != null) {
			DragStoppedEvent();
		}
	}
}
