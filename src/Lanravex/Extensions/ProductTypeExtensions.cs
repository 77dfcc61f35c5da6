/*
 * Lower-case names of Unity IAP product types for logging.
 */
using UnityEngine.Purchasing;
namespace Lanravex.Extensions {

public static class ProductTypeExtensions {

	//_________________________________________________________________________
	public static string DebugOutput(this ProductType productType) {
		if (productType == ProductType.Consumable) {
			return "consumable";
		} else if (productType == ProductType.NonConsumable) {
			return "non-consumable";
		} else if (productType == ProductType.Subscription) {
			return "subscription";
		} else {
			// Any value other than the three listed types reads as unknown.
			return "unknown";
		}
	}
}

}
