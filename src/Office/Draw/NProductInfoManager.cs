/*
 * Requests one StoreKit product by identifier as soon as it is constructed and reports the result
 * through two callbacks, both run on the main thread. A private delegate keeps the owner and
 * passes the first returned product to the success callback, or any request failure to the failure
 * callback. An empty product list calls neither. The manager holds the delegate in a field.
 */
using Foundation;
using StoreKit;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// Requests the information for a store product.
	/// </summary>
	public class NProductInfoManager
	{
		#region Constructors
		public NProductInfoManager(string productId, OnProductInfoRequestSucceeded success, OnProductInfoRequestFailed fail)
		{
			m_RequestDelegate = new NProductsRequestDelegate(this);
			m_Succeeded = success;
			m_Failed = fail;

			// The request starts inside the constructor, so the callbacks must be given here and
			// can't be attached later.
			var request = new SKProductsRequest(NSSet.MakeNSObjectSet(new NSString[] { new NSString(productId) }));
			request.Delegate = m_RequestDelegate;
			request.Start();
		}
		#endregion

		#region Nested Types

		private class NProductsRequestDelegate : SKProductsRequestDelegate
		{
			internal NProductsRequestDelegate(NProductInfoManager owner)
			{
				m_Owner = owner;
			}

			public override void ReceivedResponse(SKProductsRequest request, SKProductsResponse response)
			{
				var products = response.Products;
				if (products.Length != 0)
				{
					InvokeOnMainThread(() => {
						m_Owner.m_Succeeded(products[0]);
					});
				}
			}

			public override void RequestFailed(SKRequest request, NSError error)
			{
				InvokeOnMainThread(() => {
					m_Owner.m_Failed();
				});
			}

			private NProductInfoManager m_Owner;
		}

		public delegate void OnProductInfoRequestFailed();
		public delegate void OnProductInfoRequestSucceeded(SKProduct product);

		#endregion

		#region Fields

		private OnProductInfoRequestFailed m_Failed;
		private OnProductInfoRequestSucceeded m_Succeeded;
		private NProductsRequestDelegate m_RequestDelegate;

		#endregion
	}
}
#endregion
