// Stands in for Unity IAP's ProductDefinition: a product's id.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public readonly string id;

        public ProductDefinition(string id)
        {
            this.id = id;
        }
    }
}
