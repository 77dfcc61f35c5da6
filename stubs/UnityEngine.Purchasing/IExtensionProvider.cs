// Stands in for Unity IAP's IExtensionProvider: store-specific extras.
namespace UnityEngine.Purchasing
{
    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }
}
