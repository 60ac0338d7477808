/// <summary>
/// Holds shared read-only string names, one labelled as a bus and the rest as UI sound cues, so
/// every caller uses the same spelling.
/// </summary>
public static class UIAudio
{
	public static readonly string BusProgress = "PROGRESS";

	public static readonly string SFX_Slide_Down = "Slide_Down";

	public static readonly string SFX_Slide_Up = "Slide_Up";

	public static readonly string SFX_Progress = "Progress";

	public static readonly string CONFIRM = "Confirm";

	public static readonly string SELECT = "Select";

	public static readonly string CANCEL = "Cancel";

	public static readonly string TAP = "Tap";

	public static readonly string BACK = "Back";

	public static readonly string UNLOCK_QUEST = "Unlock_Quest";
}
