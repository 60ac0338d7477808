// Stand-in for the Apache Thrift C# library's synchronous TBinaryProtocol; the encoding is done by the ApacheThrift package's TBinaryProtocol.
extern alias ApacheThrift;

using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TBinaryProtocol : ApacheProtocol
    {
        public TBinaryProtocol(TTransport trans)
            : base(new ApacheThrift::Thrift.Protocol.TBinaryProtocol(trans.Inner), trans)
        {
        }
    }
}
