/*
 * Connects the game to Unity IAP. It registers every Purchase from the subclass, starts purchases
 * and restores, and routes store results to the subclass and to per-request success and fail
 * callbacks. The store controller and extension provider are static, so initialization happens
 * once and later instances reuse it. A Loader, when assigned, is shown while a request is pending
 * and hidden when it ends.
 */
using System;
using System.Collections.Generic;
using Lanravex.Data.Events;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Lanravex.IAP
{
    public abstract class Purchases : MonoBehaviour, IStoreListener
    {
        public Loader loader;

        /// <summary>
        /// Both are set only in OnInitialized, and IsInitialized treats the store as ready only
        /// when both are non-null.
        /// </summary>
        private static IStoreController storeController;
        private static IExtensionProvider storeExtensionProvider;

        /// <summary>
        /// Holds the callbacks of the latest InitiatePurchase. A new call replaces them, and they
        /// are cleared after success or failure so that only one of the two fires.
        /// </summary>
        private ResultCallbacks callbacks;

        protected abstract List<Purchase> AllPurchases();

        protected abstract void HandleSuccessfullyPurchasedOrRestored(Purchase purchase);

        private void Start()
        {
            if (!IsInitialized())
            {
                Initialize();
            }
        }

        private bool IsInitialized()
        {
            return storeController != null && storeExtensionProvider != null;
        }

        /// <summary>
        /// Registers each SKU with its product type; UnityPurchasing then reports back
        /// asynchronously through OnInitialized or OnInitializeFailed.
        /// </summary>
        private void Initialize()
        {
            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            foreach (Purchase purchase in AllPurchases())
            {
                builder.AddProduct(purchase.GetSku(), purchase.GetPurchaseType());
            }

            UnityPurchasing.Initialize(this, builder);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            storeController = controller;
            storeExtensionProvider = extensions;

            LogInventory();
        }

        private static void LogInventory()
        {
            foreach (Product product in storeController.products.all)
            {
            }
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
        }

        public void InitiatePurchase(Purchase purchase)
        {
            InitiatePurchase(purchase, ResultCallbacks.None());
        }

        /// <summary>
        /// Fails at once when the store is not ready or the SKU is unknown or unavailable;
        /// otherwise the result arrives later through ProcessPurchase or OnPurchaseFailed.
        /// </summary>
        public void InitiatePurchase(Purchase purchase, ResultCallbacks callbacks)
        {
            this.callbacks = callbacks;
            if (IsInitialized())
            {
                Product product = storeController.products.WithID(purchase.GetSku());
                if (product != null && product.availableToPurchase)
                {
                    if (loader != null)
                    {
                        loader.Activate();
                    }

                    storeController.InitiatePurchase(product);
                }
                else
                {
                    FailCallback();
                }
            }
            else
            {
                FailCallback();
            }
        }

        /// <summary>
        /// Also runs for restored transactions. The first Purchase whose SKU matches exactly
        /// (ordinal comparison) is granted, and an unmatched id reports failure. Complete is
        /// returned either way, so the store does not deliver the transaction again.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            string productId = args.purchasedProduct.definition.id;
            foreach (Purchase purchase in AllPurchases())
            {
                if (String.Equals(productId, purchase.GetSku(), StringComparison.Ordinal))
                {
                    HandleSuccessfullyPurchasedOrRestored(purchase);
                    SuccessCallback();
                    return PurchaseProcessingResult.Complete;
                }
            }

            FailCallback();
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Both outcome paths hide the loader before invoking and then dropping the stored
        /// callbacks.
        /// </summary>
        private void SuccessCallback()
        {
            if (loader != null)
            {
                loader.Deactivate();
            }

            callbacks?.success.Invoke();
            callbacks = null;
        }

        private void FailCallback()
        {
            if (loader != null)
            {
                loader.Deactivate();
            }

            callbacks?.fail.Invoke();
            callbacks = null;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            FailCallback();
        }

        /// <summary>
        /// Restores only on Apple platforms. The loader is hidden when RestoreTransactions reports
        /// back, whatever the result, and restored items reach the game through ProcessPurchase.
        /// </summary>
        public void RestorePurchases()
        {
            if (!IsInitialized())
            {
                return;
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                IAppleExtensions apple = storeExtensionProvider.GetExtension<IAppleExtensions>();

                if (loader != null)
                {
                    loader.Activate();
                }

                apple.RestoreTransactions(result =>
                {
                    if (loader != null)
                    {
                        loader.Deactivate();
                    }
                });
            }
        }

        /// <summary>
        /// Returns null before the store is ready, an empty string for an SKU the store does not
        /// know, and the store's formatted price otherwise.
        /// </summary>
        public string GetLocalPriceString(Purchase purchase)
        {
            // Fetching product details that might not have arrived yet.

            if (IsInitialized())
            {
                Product product = storeController.products.WithID(purchase.GetSku());
                if (product == null)
                {
                    return string.Empty;
                }
                else
                {
                    return product.metadata.localizedPriceString;
                }
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Returns 0 before the store is ready, -1 for an SKU the store does not know, and the
        /// store's localized price otherwise.
        /// </summary>
        public decimal GetLocalPrice(Purchase purchase)
        {
            // Fetching product details that might not have arrived yet.
            if (IsInitialized())
            {
                Product product = storeController.products.WithID(purchase.GetSku());
                if (product == null)
                {
                    return -1;
                }
                return product.metadata.localizedPrice;
            }
            return 0;
        }
    }

}
