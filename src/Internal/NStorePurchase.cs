/*
 * Wraps one StoreKit purchase or restore of a single product. The constructor registers a
 * transaction observer on the default payment queue. Buy and Restore place requests on that queue,
 * and the observer reports outcomes through two callbacks run on the main thread. The
 * product-purchased callback fires only for transactions whose product identifier matches this
 * instance's product. The purchase-ended callback fires after every batch of transaction updates,
 * and also directly when a request cannot be started.
 */
namespace Nevron.Nov.Internal
{
    using System;
    using StoreKit;
    using Nevron.Nov;
    using Nevron.Nov.Internal;

    internal class NStorePurchase
    {
        /// <summary>
        /// Receives the product when a matching transaction is purchased or restored.
        /// </summary>
        public delegate void ProductPurchasedCallback(SKProduct product);
        /// <summary>
        /// Signals that a request ended, failed or could not start; carries no result.
        /// </summary>
        public delegate void PurchaseEndedCallback();

        #region Fields

        private ProductPurchasedCallback m_ProductPurchased;
        private PurchaseEndedCallback m_PurchaseEnded;
        private SKProduct m_Product;
        private TransactionObserver m_Observer;

        #endregion

        #region Constructors

        public NStorePurchase(SKProduct product, ProductPurchasedCallback productPurchased, PurchaseEndedCallback purchaseEnded)
        {
            m_Product = product;
            m_ProductPurchased = productPurchased;
            m_PurchaseEnded = purchaseEnded;
            m_Observer = new TransactionObserver(this);

            // The observer is registered here, before Buy or Restore can be called, so it receives
            // the transactions those calls cause.
            SKPaymentQueue.DefaultQueue.AddTransactionObserver(m_Observer);
        }

        #endregion

        #region Operations

        /// <summary>
        /// Returns as soon as the payment is queued; the outcome arrives later through the
        /// observer. If payments are not allowed or queuing throws, m_PurchaseEnded is called at
        /// once instead.
        /// </summary>
        public void Buy()
        {
            try
            {
                if(SKPaymentQueue.CanMakePayments)
                {
                    SKPaymentQueue.DefaultQueue.AddPayment(SKPayment.PaymentWithProduct(m_Product));
                    return;
                }
            }
            catch (Exception ex)
            {
                NTrace.WriteException("Failed to add payment", ex);
            }

            m_PurchaseEnded();
        }

        /// <summary>
        /// Ends at once only when the call throws. Otherwise the restored transactions arrive
        /// through the observer.
        /// </summary>
        public void Restore()
        {
            try
            {
                SKPaymentQueue.DefaultQueue.RestoreCompletedTransactions();
            }
            catch (Exception ex)
            {
                NTrace.WriteException("Failed to add payment", ex);
                m_PurchaseEnded();
            }
        }
        #endregion

        #region Nested Classes

        class TransactionObserver : SKPaymentTransactionObserver
        {
            #region Fields

            private NStorePurchase m_Owner;

            #endregion

            #region Constructors

            internal TransactionObserver(NStorePurchase owner)
            {
                m_Owner = owner;
            }

            #endregion

            #region Overriden Implementation

            /// <summary>
            /// Purchased and Restored transactions are reported and then finished so the queue
            /// drops them. Failed ones are finished without a report. Purchasing and Deferred ones
            /// stay queued until a later update. After the loop, m_PurchaseEnded is posted to the
            /// main thread once per batch, whatever states the batch held.
            /// </summary>
            public override void UpdatedTransactions(SKPaymentQueue queue, SKPaymentTransaction[] transactions)
            {
                System.Console.WriteLine("UpdatedTransactions");
                foreach (SKPaymentTransaction transaction in transactions)
                {
                    switch (transaction.TransactionState)
                    {
                        case SKPaymentTransactionState.Purchased:
                            PlayerPurchased(transaction.Payment.ProductIdentifier);
                            SKPaymentQueue.DefaultQueue.FinishTransaction(transaction);
                            break;

                        case SKPaymentTransactionState.Restored:
                            // A restored transaction takes its product identifier from its
                            // original transaction.
                            PlayerPurchased(transaction.OriginalTransaction.Payment.ProductIdentifier);
                            SKPaymentQueue.DefaultQueue.FinishTransaction(transaction);
                            break;

                        case SKPaymentTransactionState.Failed:
                            SKPaymentQueue.DefaultQueue.FinishTransaction(transaction);
                            break;

                        case SKPaymentTransactionState.Purchasing:
                        case SKPaymentTransactionState.Deferred:
                            break;

                    }
                }
                InvokeOnMainThread(() =>
                {
                    m_Owner.m_PurchaseEnded();
                });
            }

            /// <summary>
            /// The comparison runs on the main thread; transactions for other products are ignored.
            /// </summary>
            private void PlayerPurchased(string productIdentifier)
            {
                InvokeOnMainThread(() =>
                {
                    if (m_Owner.m_Product.ProductIdentifier != productIdentifier)
                        return;

                    m_Owner.m_ProductPurchased(m_Owner.m_Product);
                });
            }

            private void OnSubscriptionsLoaded()
            {
                m_Owner.m_PurchaseEnded();
            }

            #endregion
        }
        #endregion
    }
}
