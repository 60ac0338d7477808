// Stand-in for the Apache Thrift C# library's TTransportException; the ApacheThrift package's own one is translated into this.
using System;

namespace Thrift.Transport
{
    [Serializable]
    public class TTransportException : TException
    {
        // Same values as the ApacheThrift package's ExceptionType.
        public enum ExceptionType
        {
            Unknown,
            NotOpen,
            AlreadyOpen,
            TimedOut,
            EndOfFile,
            Interrupted,
            MessageSizeLimit
        }

        public TTransportException()
        {
        }

        public TTransportException(ExceptionType type, string message, Exception inner)
            : base(message, inner)
        {
            Type = type;
        }

        public ExceptionType Type { get; private set; }
    }
}
