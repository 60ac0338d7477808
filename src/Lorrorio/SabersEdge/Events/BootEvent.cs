namespace Lorrorio.SabersEdge.Events
{
    /// <summary>
    /// Sent through the Messenger as startup reaches each step; Type names the step.
    /// </summary>
    public class BootEvent
    {
        public BootEvent(global::Lorrorio.SabersEdge.Events.BootEventType type)
        {
            Type = type;
        }

        public global::Lorrorio.SabersEdge.Events.BootEventType Type { get; private set; }

        /// <summary>
        /// Lets users write the step as BootEvent.BootEventType.Complete; it is the end of the
        /// whole boot, BootCompleted.
        /// </summary>
        public static class BootEventType
        {
            public const global::Lorrorio.SabersEdge.Events.BootEventType Complete = global::Lorrorio.SabersEdge.Events.BootEventType.BootCompleted;
        }
    }
}
