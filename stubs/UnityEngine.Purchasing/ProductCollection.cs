// Stands in for Unity IAP's ProductCollection: the store's products.
using System;

namespace UnityEngine.Purchasing
{
    public class ProductCollection
    {
        public readonly Product[] all;

        public ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            return Array.Find(all, product => product.definition.id == id);
        }
    }
}
