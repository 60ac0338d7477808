// Stand-in for the Apache Thrift C# library's synchronous TBase and TAbstractBase, which generated classes implement.
namespace Thrift.Protocol
{
    public interface TAbstractBase
    {
        void Write(TProtocol oprot);
    }

    public interface TBase : TAbstractBase
    {
        void Read(TProtocol iprot);
    }
}
