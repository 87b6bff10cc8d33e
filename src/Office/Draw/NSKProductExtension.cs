using Foundation;
using StoreKit;

#region namespace Nevron.Nov.Office.Draw
namespace Nevron.Nov.Office.Draw
{
	/// <summary>
	/// Helpers for store products.
	/// </summary>
	public static class NSKProductExtension
	{
		/// <summary>
		/// Gets the price of the product formatted as currency in the product's price locale.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <returns>The localized price.</returns>
		public static string GetLocalizedPrice(this SKProduct product)
		{
			var formatter = new NSNumberFormatter()
			{
				FormatterBehavior = NSNumberFormatterBehavior.Version_10_4,
				NumberStyle = NSNumberFormatterStyle.Currency,
				Locale = product.PriceLocale
			};

			return formatter.StringFromNumber(product.Price);
		}
	}
}
#endregion
