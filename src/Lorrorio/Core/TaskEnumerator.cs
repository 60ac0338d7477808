using System.Collections.Generic;

namespace Lorrorio.Core
{
    /// <summary>
    /// Drives a sequence of statuses one step per MoveNext. MoveNext is true while the sequence
    /// reports Active (a null status counts as Active) and false from the first step that reports
    /// an outcome; a sequence that ends without one counts as a success. After the end MoveNext
    /// stays false and the sequence is not stepped again.
    /// </summary>
    public class TaskEnumerator
    {
        private readonly IEnumerator<ITaskEnumeratorStatus> _sequence;
        private TaskEnumeratorState _state = TaskEnumeratorState.Active;
        private string _error;

        public TaskEnumerator(IEnumerator<ITaskEnumeratorStatus> sequence)
        {
            _sequence = sequence;
        }

        public bool HasError
        {
            get { return _state == TaskEnumeratorState.Error; }
        }

        public string Error
        {
            get { return _error; }
        }

        public bool MoveNext()
        {
            if (_state != TaskEnumeratorState.Active)
            {
                return false;
            }

            if (_sequence == null || !_sequence.MoveNext())
            {
                _state = TaskEnumeratorState.Success;
                return false;
            }

            ITaskEnumeratorStatus status = _sequence.Current;
            if (status == null || status.State == TaskEnumeratorState.Active)
            {
                return true;
            }

            _state = status.State;
            _error = status.Error;
            return false;
        }
    }
}
