namespace Lorrorio.Core
{
    public class TaskEnumeratorStatus : ITaskEnumeratorStatus
    {
        private TaskEnumeratorStatus(TaskEnumeratorState state, string error)
        {
            State = state;
            Error = error;
        }

        public TaskEnumeratorState State { get; private set; }

        public string Error { get; private set; }

        /// <summary>
        /// A sequence may yield the same active status at every step; it holds no per-step data.
        /// </summary>
        public static TaskEnumeratorStatus CreateActive()
        {
            return new TaskEnumeratorStatus(TaskEnumeratorState.Active, null);
        }

        public static TaskEnumeratorStatus CreateSuccess()
        {
            return new TaskEnumeratorStatus(TaskEnumeratorState.Success, null);
        }

        public static TaskEnumeratorStatus CreateError(string error)
        {
            return new TaskEnumeratorStatus(TaskEnumeratorState.Error, error);
        }
    }
}
