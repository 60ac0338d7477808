// Stand-in for the Apache Thrift C# library's synchronous TJSONProtocol; the encoding is done by the ApacheThrift package's TJsonProtocol.
extern alias ApacheThrift;

using Thrift.Transport;

namespace Thrift.Protocol
{
    public class TJSONProtocol : ApacheProtocol
    {
        public TJSONProtocol(TTransport trans)
            : base(new ApacheThrift::Thrift.Protocol.TJsonProtocol(trans.Inner), trans)
        {
        }
    }
}
