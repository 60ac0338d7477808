/*
 * Exception that wraps a lower-level error raised while decoding serialized data.
 */
namespace Lorrorio.SabersEdge.Serialization
{
    using System;

    public class DecodeFailedException : Exception
    {
        public DecodeFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
