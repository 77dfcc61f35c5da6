// Stands in for Unity IAP's IStoreExtension.
namespace UnityEngine.Purchasing
{
    public interface IStoreExtension
    {
    }
}
