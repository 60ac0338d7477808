// Stand-in for the Swrve SDK (analytics and in-app messages): the store receipt wrapper of its IAP reporting.
namespace Swrve.IAP
{
    public interface IapReceipt
    {
    }

    /// <summary>A receipt kept as the store gave it.</summary>
    public class RawReceipt : IapReceipt
    {
        private readonly string _receipt;

        private RawReceipt(string receipt)
        {
            _receipt = receipt;
        }

        public static IapReceipt FromString(string receipt)
        {
            return new RawReceipt(receipt);
        }

        public override string ToString()
        {
            return _receipt;
        }
    }
}
