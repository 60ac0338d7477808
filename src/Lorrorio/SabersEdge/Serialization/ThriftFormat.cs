/*
 * Lists Thrift formats: Binary 0, Json 1 and SimpleJson 2; Binary is the default.
 */
namespace Lorrorio.SabersEdge.Serialization
{
	public enum ThriftFormat
	{
        Binary,
        Json,
        SimpleJson
	}
}
