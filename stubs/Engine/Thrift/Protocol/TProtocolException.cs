// Stand-in for the Apache Thrift C# library's TProtocolException; the ApacheThrift package's own one is translated into this.
using System;

namespace Thrift.Protocol
{
    [Serializable]
    public class TProtocolException : TException
    {
        public const int INVALID_DATA = 1;
        public const int DEPTH_LIMIT = 6;

        private readonly int type;

        public TProtocolException()
        {
        }

        public TProtocolException(int type, string message)
            : base(message)
        {
            this.type = type;
        }

        public TProtocolException(int type, string message, Exception inner)
            : base(message, inner)
        {
            this.type = type;
        }
    }
}
