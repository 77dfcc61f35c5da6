// Stands in for Unity IAP's UnityPurchasing: connects the game to the stand-in store at once.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreStandIn store = new StoreStandIn(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }
}
