// Stands in for Unity IAP's PurchaseEventArgs: the product just bought.
namespace UnityEngine.Purchasing
{
    public class PurchaseEventArgs
    {
        public readonly Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }
}
