// Stand-in for the SDKBOX IAP plug-in (Sdkbox), a billing service: the store answers unpaid and the purchase fails.
// Only a test sets paid; then the purchase calls the onSuccess handler that the scene wired, with the product.
using System;
using UnityEngine;

namespace Sdkbox
{
	public class Product
	{
		public string name;
		public string id;
	}

	public class IAP : MonoBehaviour
	{
		public static bool paid;
		public Action<Product> onSuccess;

		public void purchase (string product)
		{
			if (!paid) {
				Debug.Log ("IAP: purchase of " + product + " failed: not paid");
				return;
			}
			onSuccess (new Product { name = product, id = product });
		}
	}
}
