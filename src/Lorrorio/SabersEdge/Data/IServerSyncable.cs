/*
 * Marks a type as carrying a settable ServerItem.
 */
namespace Lorrorio.SabersEdge.Data
{
    public interface IServerSyncable
    {
        ServerItem ServerItem { get; set; }
    }
}
