// Stands in for Unity IAP's ProductDefinition: a product's id and type.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public readonly string id;
        public readonly ProductType type;

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }
}
