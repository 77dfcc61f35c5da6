/*
 * Describes one in-app product as an asset: its store SKU, its Unity IAP product type and an
 * optional amount asset.
 */
using System;
using Lanravex.Assets.Core;
using Lanravex.Extensions;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Lanravex.IAP
{

    [CreateAssetMenu]
    public class Purchase : ScriptableObject
    {
        [SerializeField]
        private string sku;
        [SerializeField]
        private ProductType purchaseType;
        [SerializeField]
        private IntegerAsset amount;

        public string GetSku()
        {
            return sku;
        }

        public ProductType GetPurchaseType()
        {
            return purchaseType;
        }

        /// <summary>
        /// Throws when no IntegerAsset is assigned, so callers may ask for the amount only on
        /// products that have one.
        /// </summary>
        public int GetAmount()
        {
            if (amount == null)
            {
                throw new SystemException("No amount set for: " + sku);
            }

            return amount.value;
        }

        public string DebugOutput()
        {
            return sku + " (" + purchaseType.DebugOutput() + ")";
        }
    }

}
