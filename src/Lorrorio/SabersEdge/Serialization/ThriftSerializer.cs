/*
 * Converts Thrift objects to and from bytes. Decode fills a new T either from binary bytes or from
 * a JSON string, which is turned into UTF-8 bytes first, and wraps transport errors in
 * DecodeFailedException. Encode writes an object in the chosen format into a memory buffer and
 * returns the bytes. Every call builds its own stream, transport and protocol, so calls share no
 * state.
 */
namespace Lorrorio.SabersEdge.Serialization
{
    using System.IO;
    using System.Text;
    using Thrift.Protocol;
    using Thrift.Transport;

    public static class ThriftSerializer
    {
        public static T Decode<T> (byte[] bytes) where T : TBase, new()
        {
            var result = new T();

            using (var stream = new MemoryStream(bytes))
            {
                try
                {
                    var iprot = new TBinaryProtocol(new TStreamTransport(stream, stream));
                    // Only a TTransportException, such as running out of input partway through, is
                    // rewrapped below; any other exception from Read passes through unchanged.
                    result.Read(iprot);
                }
                catch (TTransportException e)
                {
                    throw new DecodeFailedException(e.Message, e);
                }
            }

            return result;
        }

        public static T Decode<T> (string data) where T : TBase, new()
        {
            var result = new T();

            // The JSON protocol reads from a stream, so the string is first encoded to UTF-8
            // bytes.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                try
                {
                    var iprot = new TJSONProtocol(new TStreamTransport(stream, stream));
                    result.Read(iprot);
                }
                catch (TTransportException e)
                {
                    throw new DecodeFailedException (e.Message, e);
                }
            }
            
            return result;
        }

        public static byte[] Encode<T>(T tObject, ThriftFormat format) where T : TBase
        {
            using (var stream = new MemoryStream())
            {
                // The same stream is given as input and output; writing only uses the output side.
                var transport = new TStreamTransport(stream, stream);

                TProtocol output;

                switch (format)
                {
                case ThriftFormat.Binary:
                    output = new TBinaryProtocol(transport);
                    break;

                case ThriftFormat.Json:
                    output = new TJSONProtocol(transport);
                    break;

                case ThriftFormat.SimpleJson:
                    output = new TSimpleJSONProtocol(transport);
                    break;

                default:
                    // A ThriftFormat value without a case here throws before anything is written.
                    throw new System.NotSupportedException();
                }

                tObject.Write(output);

                // ToArray copies only the bytes that were written, not the buffer's spare
                // capacity.
                return stream.ToArray();
            }
        }
    }
}
