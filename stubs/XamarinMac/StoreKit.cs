// Stand-in for Apple's StoreKit namespace, written for the Mac program's callers only. The store
// holds no products of its own (a test or the run puts them into SKProductsRequest.Catalogue) and
// takes no money: every payment fails and there is nothing to restore. Only a subclass of
// SKPaymentQueue, put in as SKPaymentQueue.DefaultQueue by a test, can report a purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace StoreKit
{
	public enum SKPaymentTransactionState
	{
		Purchasing = 0,
		Purchased = 1,
		Failed = 2,
		Restored = 3,
		Deferred = 4
	}

	public class SKProduct : NSObject
	{
		public SKProduct(string productIdentifier, string localizedTitle, NSDecimalNumber price, NSLocale priceLocale)
		{
			ProductIdentifier = productIdentifier;
			LocalizedTitle = localizedTitle;
			Price = price;
			PriceLocale = priceLocale;
		}

		public string ProductIdentifier { get; }

		public string LocalizedTitle { get; }

		public NSDecimalNumber Price { get; }

		public NSLocale PriceLocale { get; }
	}

	public class SKRequest : NSObject
	{
	}

	public class SKProductsResponse : NSObject
	{
		internal SKProductsResponse(SKProduct[] products)
		{
			Products = products;
		}

		public SKProduct[] Products { get; }
	}

	public class SKProductsRequestDelegate : NSObject
	{
		public virtual void ReceivedResponse(SKProductsRequest request, SKProductsResponse response)
		{
		}

		public virtual void RequestFailed(SKRequest request, NSError error)
		{
		}
	}

	public class SKProductsRequest : SKRequest
	{
		private readonly string[] m_ProductIdentifiers;

		/// <summary>The products the store offers; empty until a test or the run adds some.</summary>
		public static readonly List<SKProduct> Catalogue = new List<SKProduct>();

		public SKProductsRequest(NSSet productIdentifiers)
		{
			m_ProductIdentifiers = productIdentifiers.ToArray<NSString>().Select(identifier => identifier.ToString()).ToArray();
		}

		public SKProductsRequestDelegate Delegate { get; set; }

		/// <summary>
		/// Answers the delegate at once: ReceivedResponse with the catalogue's products whose identifier
		/// was asked for, or RequestFailed when there is none.
		/// </summary>
		public void Start()
		{
			SKProduct[] products = Catalogue.Where(product => m_ProductIdentifiers.Contains(product.ProductIdentifier)).ToArray();

			if (products.Length != 0)
				Delegate.ReceivedResponse(this, new SKProductsResponse(products));
			else
				Delegate.RequestFailed(this, new NSError());
		}
	}

	public class SKPayment : NSObject
	{
		private SKPayment(string productIdentifier)
		{
			ProductIdentifier = productIdentifier;
		}

		public static SKPayment PaymentWithProduct(SKProduct product)
		{
			return new SKPayment(product.ProductIdentifier);
		}

		public string ProductIdentifier { get; }
	}

	public class SKPaymentTransaction : NSObject
	{
		public SKPaymentTransaction(SKPaymentTransactionState state, SKPayment payment, SKPaymentTransaction originalTransaction = null)
		{
			TransactionState = state;
			Payment = payment;
			OriginalTransaction = originalTransaction;
		}

		public SKPaymentTransactionState TransactionState { get; }

		public SKPayment Payment { get; }

		/// <summary>For a restored transaction, the transaction it restores; otherwise null.</summary>
		public SKPaymentTransaction OriginalTransaction { get; }
	}

	public abstract class SKPaymentTransactionObserver : NSObject
	{
		public abstract void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions);
	}

	/// <summary>
	/// The payment queue of a store that takes no money: a payment fails, a restore finds nothing.
	/// A test may put in a subclass of its own as DefaultQueue to report other transactions.
	/// </summary>
	public class SKPaymentQueue : NSObject
	{
		private static SKPaymentQueue s_DefaultQueue = new SKPaymentQueue();

		private readonly List<SKPaymentTransactionObserver> m_Observers = new List<SKPaymentTransactionObserver>();
		private readonly List<SKPaymentTransaction> m_FinishedTransactions = new List<SKPaymentTransaction>();

		public static bool CanMakePayments
		{
			get { return true; }
		}

		public static SKPaymentQueue DefaultQueue
		{
			get { return s_DefaultQueue; }
			set { s_DefaultQueue = value; }
		}

		public SKPaymentTransactionObserver[] TransactionObservers
		{
			get { return m_Observers.ToArray(); }
		}

		/// <summary>The transactions passed to FinishTransaction, in order.</summary>
		public SKPaymentTransaction[] FinishedTransactions
		{
			get { return m_FinishedTransactions.ToArray(); }
		}

		public void AddTransactionObserver(SKPaymentTransactionObserver observer)
		{
			if (!m_Observers.Contains(observer))
				m_Observers.Add(observer);
		}

		public void FinishTransaction(SKPaymentTransaction transaction)
		{
			m_FinishedTransactions.Add(transaction);
		}

		/// <summary>Reports to every observer one transaction for the payment, in state Failed.</summary>
		public virtual void AddPayment(SKPayment payment)
		{
			SKPaymentTransaction failed = new SKPaymentTransaction(SKPaymentTransactionState.Failed, payment);
			foreach (SKPaymentTransactionObserver observer in TransactionObservers)
			{
				observer.UpdatedTransactions(this, new SKPaymentTransaction[] { failed });
			}
		}

		/// <summary>Reports to every observer an empty list of transactions: there is nothing to restore.</summary>
		public virtual void RestoreCompletedTransactions()
		{
			foreach (SKPaymentTransactionObserver observer in TransactionObservers)
			{
				observer.UpdatedTransactions(this, new SKPaymentTransaction[0]);
			}
		}
	}
}
