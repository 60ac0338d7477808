/*
 * A static hub for camera-mode notifications. A caller invokes TacticalView, IntroView or
 * OutroView, and every handler currently subscribed to the matching event runs synchronously. With
 * no subscribers, the call does nothing.
 */
using Lorrorio.SabersEdge;

public sealed class ECameraEvents
{
	public delegate void TacticalViewHandler(bool topDown);
	public static event TacticalViewHandler TacticalViewEvent;

	public delegate void IntroViewHandler(ECameraType type);
	public static event IntroViewHandler IntroViewEvent;
	
	public delegate void OutroViewHandler();
	public static event OutroViewHandler OutroViewEvent;

	public static void TacticalView(bool topDown)
	{
		if (TacticalViewEvent != null) {
			TacticalViewEvent(topDown);
		}
	}
	
	public static void IntroView(ECameraType type)
	{
		if (IntroViewEvent != null) {
			IntroViewEvent(type);
		}
	}
	
	public static void OutroView()
	{
		if (OutroViewEvent != null) {
			OutroViewEvent();
		}
	}
}
