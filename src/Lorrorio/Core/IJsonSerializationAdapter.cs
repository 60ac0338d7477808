/*
 * JSON adapter: decode text to a given type or to a plain object, and encode objects to text.
 */
namespace Lorrorio.Core
{
    public interface IJsonSerializationAdapter
    {
        T JsonDecode<T>(string data);
        object JsonDecode(string data);
        string JsonEncode(object data);
    }
}
