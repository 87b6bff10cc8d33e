/*
 * Tests the licensing control that the Mac program shows when it starts unlicensed, covering
 * requests to the licensing service and in-app purchase through the StoreKit types. Press starts a
 * fresh program for each button inside the message loop of a hidden Form and waits for the
 * answering label. WithProduct places a product in SKProductsRequest.Catalogue and a Queue
 * subclass as SKPaymentQueue.DefaultQueue, and takes both out again in finally so that other tests
 * see an empty store. The service-down tests swap the service address setting and restore it
 * afterwards.
 */
extern alias mac;

using System;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using mac::Nevron.Nov.Internal;
using Nevron.Nov.UI;
using StoreKit;
using Xunit;
using MacSettings = mac::Nevron.Draw.Licensing.Properties.Settings;

namespace Draw.Tests
{
	public class MacLicensingTests
	{
		/// <summary>
		/// The tests expect requests to this address to be refused.
		/// </summary>
		const string Down = "http://127.0.0.1:1/NLicensing.asmx";

		static MacLicensingTests()
		{
			MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = Ui.ServiceAddress + "NLicensing.asmx";
		}

		/// <summary>Starts the Mac program unlicensed and returns the licensing control that it opens.</summary>
		static NLicensingControl Start()
		{
			MacStartTests.Start();
			// After start the focused window is the licensing window, whose content is the
			// control.
			return (NLicensingControl)((NTopLevelWindow)NWindow.FocusedWindow).Content;
		}

		static string[] Labels(NStackPanel panel)
		{
			return panel.Items.OfType<NLabel>().Select(l => l.Text).ToArray();
		}

		static NButton Button(NStackPanel panel, string text)
		{
			// StartsWith because the Buy and Restore texts continue with the product's title and
			// price.
			return panel.Items.OfType<NButton>().Single(b => b.Text.StartsWith(text));
		}

		/// <summary>
		/// Presses each button on the licensing control of a program of its own, from the user
		/// interface's message loop, and waits until a label shows the answer. Returns each control's labels then.
		/// </summary>
		static string[][] Press(params string[] buttons)
		{
			string[][] labels = new string[buttons.Length][];
			Ui.Run(() =>
			{
				using (Form form = new Form())
				{
					NLicensingControl control = null;
					Ui.Script script = Ui.Steps(buttons.SelectMany((button, i) => new Func<bool>[]
					{
						() =>
						{
							// Each button gets a newly started program and control.
							control = Start();
							Button(control, button).PerformClick();
							return true;
						},
						() => (labels[i] = Labels(control)).Any(text => text != null && text.StartsWith(Answer(button) + ": ")),
					}).Concat(new Func<bool>[] { () => { form.Close(); return true; } }).ToArray());
					// Application.Run returns once the last step closes the form, so script.Check
					// runs after every step.
					Application.Run(form);
					script.Check();
				}
			});
			return labels;
		}

		static string Answer(string button)
		{
			switch (button)
			{
				case "Current License": return "Current license";
				case "Available Licenses": return "Available licenses";
				case "Activate": return "Activation";
				case "Deactivate": return "Deactivation";
				// Both Check Version and Check for Updates answer with a "Version" label.
				default: return "Version";
			}
		}

		/// <summary>Presses the buttons with the service down; returns each control's labels.</summary>
		static string[][] PressWithTheServiceDown(params string[] buttons)
		{
			string address = MacSettings.Default.Nevron_Draw_Licensing_NLicensing;
			try
			{
				MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = Down;
				return Press(buttons);
			}
			finally
			{
				MacSettings.Default["Nevron_Draw_Licensing_NLicensing"] = address;
			}
		}

		static void AssertEachShowsItsError(string[] buttons, string[][] labels)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				// Single requires exactly one label with the answer prefix on each control.
				Assert.Contains("refused", labels[i].Single(text => text != null && text.StartsWith(Answer(buttons[i]) + ": ")));
			}
		}

		[Fact]
		public void NoLicenseIsAvailable()
		{
			Assert.Contains("Available licenses: none", Press("Available Licenses")[0]);
		}

		[Fact]
		public void ActivationIsRefused()
		{
			Assert.Contains("Activation: Failed", Press("Activate")[0]);
		}

		[Fact]
		public void TheServiceKnowsNeitherTheLicensedNorTheLatestVersion()
		{
			string[][] labels = Press("Check Version", "Check for Updates");
			Assert.All(labels, l => Assert.Contains("Version: unknown", l));
		}

		[Fact]
		public void WithTheServiceDownEachRequestShowsItsError()
		{
			string[] buttons = { "Current License", "Available Licenses", "Activate", "Deactivate", "Check Version", "Check for Updates" };
			AssertEachShowsItsError(buttons, PressWithTheServiceDown(buttons));
		}

		/// <summary>
		/// The stand-in's queue, which notes whether the purchase buttons were enabled while a
		/// purchase or restore ran; when paid, it reports a payment as purchased instead of failed.
		/// </summary>
		class Queue : SKPaymentQueue
		{
			public bool Paid;
			public Func<bool> Enabled;
			public bool EnabledWhileRunning;

			public override void AddPayment(SKPayment payment)
			{
				// Notes whether either button was enabled when the purchase started; |= keeps a
				// true once it has been seen.
				EnabledWhileRunning |= Enabled();
				if (!Paid)
				{
					base.AddPayment(payment);
					return;
				}
				// When paid, every observer gets the payment as Purchased instead of Failed.
				foreach (SKPaymentTransactionObserver observer in TransactionObservers)
					observer.UpdatedTransactions(this, new[] { new SKPaymentTransaction(SKPaymentTransactionState.Purchased, payment) });
			}

			public override void RestoreCompletedTransactions()
			{
				EnabledWhileRunning |= Enabled();
				base.RestoreCompletedTransactions();
			}
		}

		/// <summary>Offers the product in the store and runs the test on a new control's Buy and Restore buttons.</summary>
		static void WithProduct(Queue queue, Action<NButton, NButton> test)
		{
			// With price 4.99 in the en_US locale, the Buy button reads "Buy Pro for $4.99".
			SKProduct product = new SKProduct("N.APP.TEXTEDITOR.MAC", "Pro", new NSDecimalNumber(4.99m), new NSLocale("en_US"));
			SKPaymentQueue defaultQueue = SKPaymentQueue.DefaultQueue;
			SKProductsRequest.Catalogue.Add(product);
			SKPaymentQueue.DefaultQueue = queue;
			try
			{
				// The control's last item is the store panel that holds the Buy and Restore
				// buttons.
				NStackPanel panel = (NStackPanel)Start().Items.Last();
				NButton buy = Button(panel, "Buy "), restore = Button(panel, "Restore ");
				// The lambda reads the buttons at call time, so the queue sees their state while a
				// purchase or restore runs.
				queue.Enabled = () => buy.Enabled || restore.Enabled;
				test(buy, restore);
				// Afterwards both buttons are enabled again, and neither was enabled while a
				// purchase or restore ran.
				Assert.True(buy.Enabled && restore.Enabled);
				Assert.False(queue.EnabledWhileRunning);
			}
			finally
			{
				SKProductsRequest.Catalogue.Remove(product);
				SKPaymentQueue.DefaultQueue = defaultQueue;
			}
		}

		[Fact]
		public void TheStoreRefusesAPurchaseAndFindsNothingToRestore()
		{
			Queue queue = new Queue();
			WithProduct(queue, (buy, restore) =>
			{
				Assert.Equal("Buy Pro for $4.99", buy.Text);

				buy.PerformClick();
				Assert.True(buy.Enabled && restore.Enabled);
				// The failed transaction is finished exactly once.
				Assert.Equal(SKPaymentTransactionState.Failed, Assert.Single(queue.FinishedTransactions).TransactionState);

				restore.PerformClick();
				// The restore reports no transactions, so nothing more is finished.
				Assert.Single(queue.FinishedTransactions);
			});
		}

		[Fact]
		public void APaidPurchaseIsFinished()
		{
			Queue queue = new Queue { Paid = true };
			WithProduct(queue, (buy, restore) => buy.PerformClick());

			SKPaymentTransaction purchased = Assert.Single(queue.FinishedTransactions);
			Assert.Equal(SKPaymentTransactionState.Purchased, purchased.TransactionState);
			Assert.Equal("N.APP.TEXTEDITOR.MAC", purchased.Payment.ProductIdentifier);
		}

		[Fact]
		public void WithoutTheProductTheControlSaysThePriceFailed()
		{
			// With an empty catalogue the products request fails, and the panel holds only the
			// failure label.
			NStackPanel panel = (NStackPanel)Start().Items.Last();
			Assert.Equal(new[] { "Failed to get price information. Check your network connection." }, Labels(panel));
			Assert.Single(panel.Items);
		}
	}
}
