// Stands in for Unity IAP's ProductMetadata: the price as the store shows it.
namespace UnityEngine.Purchasing
{
    public class ProductMetadata
    {
        public readonly string localizedPriceString;
        public readonly decimal localizedPrice;

        public ProductMetadata(string localizedPriceString, decimal localizedPrice)
        {
            this.localizedPriceString = localizedPriceString;
            this.localizedPrice = localizedPrice;
        }
    }
}
