// Stand-in for the Apache Thrift C# library's synchronous API: the base of its exceptions.
using System;

namespace Thrift
{
    [Serializable]
    public class TException : Exception
    {
        public TException()
        {
        }

        public TException(string message)
            : base(message)
        {
        }

        public TException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
