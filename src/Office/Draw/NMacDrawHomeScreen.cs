/*
 * Supplies the Mac home screen's quit action, its menu builder and the crash-report alert.
 * NQuitCommandAction binds to NMacDiagramControl.QuitCommand and issues a quit request for the
 * view's application. The menu builder adds a file menu and an app menu, no status bar and no
 * toolbars, and hands menu construction to NMacMyDrawMenuBuilder. NErrorDialogAlert shows an
 * exception modally and, depending on the button clicked, writes the crash report to a chosen file
 * or sends it through NLicensing.ReportError, reopening itself after a failed write or an invalid
 * email.
 */
using System;

using CoreGraphics;
using CoreAnimation;
using AppKit;
using Foundation;

using Nevron.Nov;
using Nevron.Nov.UI;
using Nevron.Nov.Input;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.Graphics;
using Nevron.Nov.Dom;
using Nevron.Nov.Diagram;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Draw.Licensing;

using System.IO;
using System.Collections.Concurrent;
using System.Globalization;

using Nevron.Nov.Internal;

namespace Nevron.Nov.Office.Draw
{
	public class NQuitCommandAction : NDrawingCommandAction
	{
		public static readonly NSchema NQuitCommandActionSchema;

		static NQuitCommandAction()
		{
			// Created once in the static constructor and registered under the
			// NDrawingCommandAction schema.
			NQuitCommandActionSchema = NSchema.Create(typeof(NQuitCommandAction), NDrawingCommandAction.NDrawingCommandActionSchema);
		}

		public override NCommand GetCommand()
		{
			return NMacDiagramControl.QuitCommand;
		}

		public override void Execute(NNode target, object parameter)
		{
			// The cast throws InvalidCastException if the drawing view is not an NDrawView; the
			// request is constructed and discarded, so any effect comes from its constructor.
			new NQuitRequest(((NDrawView)GetDrawingView(target)).Application);
		}
	}

	public class NMacDrawHomeScreenMenuBuilder : NCommandBarUIBuilder
	{
		NMacPanelSwitcher m_HomeScreen;

		internal NMacDrawHomeScreenMenuBuilder(NMacPanelSwitcher homeScreen)
		{
			m_HomeScreen = homeScreen;
		}

		public override NMenuBar CreateMenuBar()
		{
			NMenuBar nMenuBar = base.CreateMenuBar();
			try
			{
				// Build exceptions are logged through NTrace, so they do not escape CreateMenuBar.
				new NMacMyDrawMenuBuilder(m_HomeScreen).Build(nMenuBar);
			}
			catch (Exception e)
			{
				NTrace.WriteException("Failed to build main menu.", e);
			}
			return null;
		}

		protected override void AddMenuDropDownBuilders(NCommandBuilderCollection<NMenuDropDownBuilder> menuBuilders)
		{
			menuBuilders.Add(new NMacMyDrawFileMenuBuilder(true));
			menuBuilders.Add(new NMacAppMenuBuilder());
		}

		protected override NStatusBarBuilder CreateStatusBarBuilder()
		{
			return null;
		}

		protected override void AddToolBarBuilders(NCommandBuilderCollection<NToolBarBuilder> toolBarBuilders)
		{
		}
	}

	public class NErrorDialogAlert : NSAlert
	{
		/// <summary>
		/// AppKit returns 1000 for the first added button, 1001 for the second and 1002 for the
		/// third, so these values rely on the AddButton order in the constructor.
		/// </summary>
		enum ENAlertButton
		{
			Close = 1000,
			SaveToFile = 1001,
			SendToSupport = 1002
		}

		NSTextField m_EmailTextField;

		public NErrorDialogAlert()
		{
			AlertStyle = NSAlertStyle.Critical;
			if (NApplication.Instance != null)
			{
				MessageText = "MyDraw " + NLicenseManager.GetProductGroupFriendlyText(ENProductGroup.MyDraw) + " Crashed Unexpectedly";
			}
			else
			{
				MessageText = "MyDraw Crashed Unexpectedly";
			}
			m_EmailTextField = new NSTextField(new CGRect(0f, 0f, 300f, 20f));
			m_EmailTextField.PlaceholderString = "Your email address";
			AccessoryView = m_EmailTextField;
			AddButton("Close");
			AddButton("Save to File...");
			AddButton("Send to MyDraw Support");
		}

		public void ShowForException(Exception exception)
		{
			InformativeText = exception.Message;
			string crashReport = GetCrashReport(exception);
			// RunModal returns an nint; it is narrowed to int before mapping onto ENAlertButton.
			ENAlertButton button = (ENAlertButton)(int)RunModal();
			switch (button)
			{
				case ENAlertButton.SaveToFile:
				{
					NSSavePanel savePanel = NSSavePanel.SavePanel;
					savePanel.Title = "Save Crash Report to File";
					// The timestamp is UTC and formatted with the invariant culture, so the digits
					// and separators do not depend on the user's locale.
					savePanel.NameFieldStringValue = "MyDrawCrash_" + DateTime.UtcNow.ToString("yyyy_MM_dd_T_hh_mm_ss", CultureInfo.InvariantCulture) + ".err";
					savePanel.AllowedFileTypes = new string[1] { "err" };
					// A result of 1 means the user confirmed the save panel; cancelling skips the
					// write.
					if (savePanel.RunModal() == 1)
					{
						try
						{
							File.WriteAllText(savePanel.Url.Path, crashReport);
						}
						catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
						{
							new NSAlert
							{
								AlertStyle = NSAlertStyle.Critical,
								MessageText = ex.Message
							}.RunModal();
							// Reopening the dialog lets the user retry; each retry nests one more
							// call on the stack.
							ShowForException(exception);
						}
					}
					break;
				}
				case ENAlertButton.SendToSupport:
				{
					string text = m_EmailTextField.StringValue;
					// An empty field sends the report without an address; a non-empty one must
					// pass IsValidEmail.
					if (string.IsNullOrEmpty(text) || text.IsValidEmail())
					{
						SendCrashReport(text, crashReport);
					}
					else
					{
						new NSAlert
						{
							AlertStyle = NSAlertStyle.Critical,
							MessageText = "Invalid email address entered."
						}.RunModal();
						ShowForException(exception);
					}
					break;
				}
				default:
					break;
			}
		}

		public static bool SendCrashReport(string userEmail, string crashReport)
		{
			NLicensing nLicensing = new NLicensing();
			if (!string.IsNullOrEmpty(userEmail))
			{
				// The separator line and the "Reported by" line are added only when an address is
				// given.
				crashReport = crashReport + Environment.NewLine + "==================================================" + Environment.NewLine + "Reported by: " + userEmail;
			}
			try
			{
				// Returns true only if ReportError does not throw; any exception shows a warning
				// instead and returns false.
				nLicensing.ReportError("YOUR_SERVICE_PASSWORD", ENProduct.MyDrawMac, crashReport);
				return true;
			}
			catch
			{
				string title = NLoc.Get("Failed to send crash report");
				string text = NLoc.Get("Please use the \"Save to File\" button of the crash report dialog and send the crash report to support@vendor.example.");
				new NSAlert
				{
					AlertStyle = NSAlertStyle.Warning,
					MessageText = title,
					InformativeText = text
				}.RunModal();
				return false;
			}
		}

		static string GetCrashReport(Exception exception)
		{
			string details = NErrorLog.GetExceptionDetails(exception, true);
			// Without an application instance, the generic "NOV Application" text is replaced,
			// giving for example "MyDraw <group text> for Mac".
			if (NApplication.Instance == null)
			{
				string productGroupText = NLicenseManager.GetProductGroupFriendlyText(ENProductGroup.MyDraw);
				details = details.Replace("NOV Application", "MyDraw " + productGroupText + " for " + ENIntegrationPlatform.Mac.ToString());
			}
			if (MainClass.MacStore)
			{
				int num;
				// Only the first ordinal match is changed, so "Unhandled Error" becomes "Unhandled
				// Store Error".
				if ((num = details.IndexOf("Error", StringComparison.Ordinal)) != -1)
				{
					details = details.Substring(0, num) + "Store " + details.Substring(num);
				}
			}
			return details;
		}
	}
}
