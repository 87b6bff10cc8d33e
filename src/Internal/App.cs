/*
 * Connects the Mac desktop app's windows, Hide commands and licensing to the Nevron diagram UI.
 * NMainWindowDelegate passes window close and focus events to the main widget and to the
 * application delegate. Two command actions map the Hide and Hide Others commands to NSApplication
 * calls made with the key window. NLicensingControl sends licensing requests to a web service
 * asynchronously. It converts each completion's service enums into local ones by name and hands
 * the results to the base control's Show methods. It also runs an App Store buy and restore flow
 * through NStorePurchase, using buttons it creates once the product's price is known.
 */
using System;
using System.Linq;
using AppKit;
using Foundation;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Nevron.Nov.Diagram.DrawingCommands;
using Nevron.Nov.UI;

using Nevron.Nov.Office.Draw;
using StoreKit;
using Nevron.Nov.Diagram.UI;
using Nevron.Nov.Diagram;
using Nevron.Nov.Mac;

namespace Nevron.Nov.Internal
{
    //Window delegate
    class NMainWindowDelegate : NSWindowDelegate
    {
        /// <summary>
        /// Window whose events this delegate reports; set once by the constructor.
        /// </summary>
        readonly NMainWindow m_MainWindow;

        public NMainWindowDelegate(NMainWindow mainWindow)
        {
            m_MainWindow = mainWindow;
        }

        /// <summary>
        /// Lets the main widget veto closing. The cast throws if MainWidget is not an
        /// INMainWidget&lt;NDiagramControl&gt;.
        /// </summary>
        public override bool WindowShouldClose(Foundation.NSObject sender)
        {
            return ((INMainWidget<NDiagramControl>)m_MainWindow.MainWidget).CanClose();
        }

        /// <summary>
        /// Reports this window to the application delegate each time it becomes the key window.
        /// </summary>
        public override void DidBecomeKey(NSNotification notification)
        {
            ((NMacApplicationDelegate)NSApplication.SharedApplication.Delegate).OnWindowBecameKey(m_MainWindow);
        }

        /// <summary>
        /// Notifies the widget first and the application delegate second, so the widget reacts
        /// before the app-level handling for this window runs.
        /// </summary>
        public override void WillClose(NSNotification notification)
        {
            m_MainWindow.MainWidget.OnWindowWillClose();
            ((NMacApplicationDelegate)NSApplication.SharedApplication.Delegate).OnWindowWillClose(m_MainWindow);
        }
    }

    /// <summary>
    /// Command action that hides the whole application when HideCommand is executed.
    /// </summary>
    class NHideCommandAction : NDrawingCommandAction
    {
        #region Static

        public static readonly NSchema NHideCommandActionSchema;

        #endregion

        #region Constructors

        public NHideCommandAction()
        {
        }

        /// <summary>
        /// Registers the type's schema once, derived from the base drawing-command schema, before
        /// any instance is created.
        /// </summary>
        static NHideCommandAction()
        {
            // Register the type
            NHideCommandActionSchema = NSchema.Create(typeof(NHideCommandAction), NDrawingCommandAction.NDrawingCommandActionSchema);
        }

        #endregion

        #region NDrawingCommandAction Members

        /// <summary>
        /// Binds this action to HideCommand; NMacDiagramControl.BuildCommander adds an instance to
        /// its commander.
        /// </summary>
        public override NCommand GetCommand()
        {
            return NMacDiagramControl.HideCommand;
        }

        /// <summary>
        /// The node and execution context are ignored: the application hides no matter which view
        /// raised the command, and the key window is passed as the sender.
        /// </summary>
        public override void Execute(NNode node, object commandExecutionContext)
        {
            NSApplication.SharedApplication.Hide(NMacApplicationDelegate.KeyWindow);
        }

        #endregion
    }

    /// <summary>
    /// Works like NHideCommandAction, but hides every other running application instead of this
    /// one.
    /// </summary>
    class NHideOthersCommandAction : NDrawingCommandAction
    {
        #region Static

        public static readonly NSchema NHideOthersCommandActionSchema;

        #endregion

        #region Constructors

        public NHideOthersCommandAction()
        {
        }

        static NHideOthersCommandAction()
        {
            // Register the type
            NHideOthersCommandActionSchema = NSchema.Create(typeof(NHideOthersCommandAction), NDrawingCommandAction.NDrawingCommandActionSchema);
        }

        #endregion

        #region NDrawingCommandAction Members

        public override NCommand GetCommand()
        {
            return NMacDiagramControl.HideOthersCommand;
        }

        public override void Execute(NNode node, object commandExecutionContext)
        {
            NSApplication.SharedApplication.HideOtherApplications(NMacApplicationDelegate.KeyWindow);
        }

        #endregion
    }

    /// <summary>
    /// File menu builder that emits either a single Open item or the full base diagram File menu.
    /// </summary>
    class NMacMyDrawFileMenuBuilder : NDiagramFileMenuBuilder
    {
        #region Fields

        /// <summary>
        /// Chosen at construction; NMacMyDrawUIBuilder passes false, which gives the full menu.
        /// </summary>
        bool m_OpenOnly;

        #endregion

        #region Construction

        public NMacMyDrawFileMenuBuilder(bool openOnly)
        {
            m_OpenOnly = openOnly;
        }

        #endregion

        #region Implementation

        protected override void AddItems(NMenuItemCollection items)
        {
            if (m_OpenOnly)
                items.Add(CreateMenuItem(NResources.Image_File_Open_png, NDrawingView.OpenCommand));
            else
                base.AddItems(items);
        }

        #endregion
    }

    /// <summary>
    /// Licensing panel with two independent flows. Licensing requests go out through the
    /// asynchronous service client, and each Completed handler converts the result into local types
    /// for the base control. App Store purchases go through the buy and restore buttons placed in
    /// mPurchasePanel.
    /// </summary>
    class NLicensingControl : NLicensingControlBase
    {
        #region Fields

        /// <summary>
        /// Product returned by the store lookup; null until ShowProduct runs. The buy and restore
        /// buttons exist only after that, so their handlers never see it unset.
        /// </summary>
        SKProduct mSKProduct;
        /// <summary>
        /// Purchase object behind the latest Buy or Restore click; cleared when that request ends.
        /// </summary>
        NStorePurchase mPurchase;
        NButton mBuyButton;
        NButton mRestoreButton;
        NStackPanel mPurchasePanel;

        Nevron.Draw.Licensing.NLicensing mLicensingSrvice;

        /// <summary>
        /// Store product key given to NProductInfoManager. The static constructor sets it, and
        /// static constructors run before any instance constructor, so it is never null here.
        /// </summary>
        static NSString sProductKey;

        public static readonly NSchema NLicensingControlSchema;

        #endregion

        #region Constructors

        /// <summary>
        /// Every service completion handler is subscribed before any request can be sent, so no
        /// completion goes unhandled.
        /// </summary>
        public NLicensingControl()
        {
            mLicensingSrvice = new global::Nevron.Draw.Licensing.NLicensing();
            mLicensingSrvice.GetCurrentLicenseCompleted += new Nevron.Draw.Licensing.GetCurrentLicenseCompletedEventHandler(mLicensingSrvice_GetCurrentLicenseCompleted);
            mLicensingSrvice.GetAvailableLicensesCompleted += mLicensingSrvice_GetAvailableLicensesCompleted;
            mLicensingSrvice.ActivateCompleted += mLicensingSrvice_ActivateCompleted;
            mLicensingSrvice.DeactivateCompleted += mLicensingSrvice_DeactivateCompleted;
            mLicensingSrvice.GetVersionsCompleted += mLicensingSrvice_GetVersionsCompleted;
            mLicensingSrvice.GetLatestVersionCompleted += mLicensingSrvice_GetLatestVersionCompleted;
            mLicensingSrvice.Timeout = 30000;

            mPurchasePanel = new NStackPanel();
            Add(mPurchasePanel);
            // Starts the store product lookup. On success ShowProduct fills mPurchasePanel; on
            // failure ShowPriceFailed does. This is why the panel is added just before this call.
            new NProductInfoManager(sProductKey.ToString(), ShowProduct, ShowPriceFailed);
        }

        static NLicensingControl()
        {
            sProductKey = new NSString("N.APP.TEXTEDITOR.MAC");
            NLicensingControlSchema = NSchema.Create(typeof(NLicensingControl), NLicensingControlBase.NLicensingControlBaseSchema);
        }

        #endregion

        #region Doors_LicensingBaseControl_Implementation

        /// <summary>
        /// Asks for the license of the running version under the Purchase edition on this machine;
        /// the answer arrives in mLicensingSrvice_GetCurrentLicenseCompleted.
        /// </summary>
        protected override void GetCurrentLicense()
        {
            String productVersion = GetRunningVersion();
            Nevron.Draw.Licensing.NLicenseParameters licenseParameters = CreateNLicenseParameters(ENEditionType.Purchase, productVersion);
            mLicensingSrvice.GetCurrentLicenseAsync(licenseParameters, System.Environment.MachineName);
        }

        protected override void GetAvailableLicenses()
        {
            mLicensingSrvice.GetAvailableLicensesAsync("<web-service-code>", Nevron.Draw.Licensing.ENProduct.MyDrawMac, UserName);
        }

        protected override void Activate(ENEditionType licenseType, string licenseInfoVersion)
        {
            Nevron.Draw.Licensing.NLicenseParameters licenseParameters = CreateNLicenseParameters(licenseType, licenseInfoVersion);
            mLicensingSrvice.ActivateAsync(licenseParameters, System.Environment.MachineName);
        }

        protected override void Deactivate(ENEditionType licenseType, string licenseInfoVersion)
        {
            Nevron.Draw.Licensing.NLicenseParameters licenseParameters = CreateNLicenseParameters(licenseType, licenseInfoVersion);
            mLicensingSrvice.DeactivateAsync(licenseParameters, System.Environment.MachineName);
        }

        protected override void CheckVersion(ENEditionType licenseType)
        {
            Nevron.Draw.Licensing.NLicenseParameters licenseParameters = CreateNLicenseParameters(licenseType, GetRunningVersion());
            mLicensingSrvice.GetVersionsAsync(licenseParameters);
        }

        protected override void CheckForUpdates()
        {
            mLicensingSrvice.GetLatestVersionAsync("<web-service-code>", Nevron.Draw.Licensing.ENProduct.MyDrawMac);
        }

        /// <summary>
        /// Builds the request shared by most calls. The license type is mapped by enum member name:
        /// ENEditionType.Purchase becomes the service member named Purchase. If no member has that
        /// name, TryParse fails and the parameter keeps the enum's default value.
        /// </summary>
        Nevron.Draw.Licensing.NLicenseParameters CreateNLicenseParameters(ENEditionType licenseType, string licenseInfoVersion)
        {
            Nevron.Draw.Licensing.NLicenseParameters licenseParameters = new Nevron.Draw.Licensing.NLicenseParameters();
            licenseParameters.SecurityCode = "<web-service-code>";
            licenseParameters.UserName = UserName;
            licenseParameters.Password = Password;
            licenseParameters.MachineId = NLicenseManager.Instance.чУг;
            licenseParameters.Product = Nevron.Draw.Licensing.ENProduct.MyDrawMac;
            licenseParameters.VersionNumber = licenseInfoVersion;
            Enum.TryParse(licenseType.ToString(), out Nevron.Draw.Licensing.ENLicenseType serviceLicenseType);
            licenseParameters.LicenseType = serviceLicenseType;
            return licenseParameters;
        }

        /// <summary>
        /// Error is checked before Result because the Result getter calls
        /// RaiseExceptionIfNecessary, which throws when the call failed. On failure NotActivated is
        /// shown along with the error. On success the value is mapped by name, and Enum.Parse
        /// throws if the local enum lacks that name.
        /// </summary>
        private void mLicensingSrvice_GetCurrentLicenseCompleted(object sender, Nevron.Draw.Licensing.GetCurrentLicenseCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowCurrentLicense(ENActivationResult.NotActivated, e.Error);
                return;
            }
            ENActivationResult result = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());
            ShowCurrentLicense(result, e.Error);
        }

        /// <summary>
        /// Keeps the difference between null and empty results. A null result stays null, an empty
        /// one gives a zero-length array, and otherwise counter i is built from item i. For
        /// example, two service counters give a two-element array in the same order.
        /// </summary>
        private void mLicensingSrvice_GetAvailableLicensesCompleted(object sender, Nevron.Draw.Licensing.GetAvailableLicensesCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowAvailableLicenses(null, e.Error);
                return;
            }
            Nevron.Draw.Licensing.NLicenseCounter[] items = e.Result;
            NLicensingCounter[] nLicensingCounters =
                items == null ? null :
                items.Length == 0 ? new NLicensingCounter[0] :
                new NLicensingCounter[items.Length];

            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    Nevron.Draw.Licensing.NLicenseCounter licenseInfo = items[i];
                    // Maps the license type by name, as elsewhere; Enum.Parse throws if
                    // ENEditionType has no member with that name.
                    ENEditionType licenseType = (ENEditionType)Enum.Parse(typeof(ENEditionType), licenseInfo.LicenseType.ToString());

                    nLicensingCounters[i] = new NLicensingCounter(
                        licenseType, licenseInfo.Version, licenseInfo.Count);

                }
            }

            ShowAvailableLicenses(nLicensingCounters, e.Error);
        }

        /// <summary>
        /// Same error-first pattern as the current-license handler, reporting the outcome to
        /// ShowActivation.
        /// </summary>
        private void mLicensingSrvice_ActivateCompleted(object sender, Nevron.Draw.Licensing.ActivateCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowActivation(ENActivationResult.NotActivated, e.Error);
                return;
            }
            ENActivationResult result = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());
            ShowActivation(result, e.Error);
        }

        /// <summary>
        /// Same error-first pattern, reporting the outcome to ShowDeactivation.
        /// </summary>
        private void mLicensingSrvice_DeactivateCompleted(object sender, Nevron.Draw.Licensing.DeactivateCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowDeactivation(ENActivationResult.NotActivated, e.Error);
                return;
            }
            ENActivationResult result = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());
            ShowDeactivation(result, e.Error);
        }

        /// <summary>
        /// ShowVersions gets null when the call failed or when either the current or the latest
        /// version is missing.
        /// </summary>
        private void mLicensingSrvice_GetVersionsCompleted(object sender, Nevron.Draw.Licensing.GetVersionsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowVersions(null, e.Error);
                return;
            }

            Nevron.Draw.Licensing.NVersion currentVersion = e.Result;
            if (currentVersion == null)
            {
                ShowVersions(null, e.Error);
                return;
            }

            Nevron.Draw.Licensing.NVersion latestVersion = e.latestVersion;
            if (latestVersion == null)
            {
                ShowVersions(null, e.Error);
                return;
            }

            // Built only when both versions are present: the current version's name, plus the
            // latest version's name and release date.
            NLicenseVersionInfo licenseVersionInfo = new NLicenseVersionInfo(
                currentVersion.Name, latestVersion.Name, latestVersion.ReleaseDate);
            licenseVersionInfo.DownloadLink = "https://downloads.vendor.example/setup/mac/Setup.pkg";
            licenseVersionInfo.UpgradeLink = "https://www.vendor.example/buy/upgrade";

            ShowVersions(licenseVersionInfo, e.Error);
        }

        /// <summary>
        /// Adapts the single latest-version answer to the versions handler by passing it as both
        /// the current and the latest version, so both names shown are the same. On error the
        /// version is null and the error is forwarded, so the handler shows null with that error.
        /// </summary>
        private void mLicensingSrvice_GetLatestVersionCompleted(object sender, Nevron.Draw.Licensing.GetLatestVersionCompletedEventArgs e)
        {
            Nevron.Draw.Licensing.NVersion nVersion = e.Error == null ? e.Result : null;
            mLicensingSrvice_GetVersionsCompleted(
                sender, new Nevron.Draw.Licensing.GetVersionsCompletedEventArgs(
                    new object[] { nVersion, nVersion },
                    e.Error, e.Cancelled, e.UserState));
        }


        #endregion


        #region Doors_IAPControl_Implementation
        void OnRestoreCleanUp(Dom.NEventArgs args)
        {
            NSUserDefaults.StandardUserDefaults.SetPersistentDomain(new NSDictionary(), NSBundle.MainBundle.BundleIdentifier);
        }

        /// <summary>
        /// Replaces the panel's contents with Buy and Restore buttons and keeps the product for
        /// later purchases. The buy label combines the product's localized title and localized
        /// price.
        /// </summary>
        void ShowProduct(SKProduct product)
        {
            mSKProduct = product;
            mPurchasePanel.Clear();

            mBuyButton = new NButton("Buy " + product.LocalizedTitle + " for " + product.GetLocalizedPrice());
            mBuyButton.Click += OnBuyPro;
            mPurchasePanel.Add(mBuyButton);

            mRestoreButton = new NButton("Restore previous purchase for this Apple Id.");
            mRestoreButton.Click += Restore;
            mPurchasePanel.Add(mRestoreButton);
        }

        /// <summary>
        /// Replaces anything in the panel with a single failure message; no buttons are created, so
        /// no purchase can start.
        /// </summary>
        void ShowPriceFailed()
        {
            mPurchasePanel.Clear();
            mPurchasePanel.Add(new NLabel("Failed to get price information. Check your network connection."));
        }

        void OnPlayerBoughtPro(SKProduct product)
        {
        }

        /// <summary>
        /// Callback for the end of a purchase request. NStorePurchase calls it when a request
        /// cannot start and after each batch of transaction updates; it drops the purchase and
        /// re-enables both buttons.
        /// </summary>
        void HandleGetSubscriptionsFailed()
        {
            mPurchase = null;
            EnableButtons(true);
        }

        /// <summary>
        /// Each click creates a new NStorePurchase. The buttons stay disabled until its
        /// purchase-ended callback runs.
        /// </summary>
        void OnBuyPro(Dom.NEventArgs args)
        {
            mPurchase = GetISubscriptionInfo();
            EnableButtons(false);
            mPurchase.Buy();
        }

        void Restore(Dom.NEventArgs args)
        {
            mPurchase = GetISubscriptionInfo();
            EnableButtons(false);
            mPurchase.Restore();
        }

        /// <summary>
        /// Wires a new purchase for the stored product to this control's two callbacks.
        /// </summary>
        NStorePurchase GetISubscriptionInfo()
        {
            return new NStorePurchase(mSKProduct, OnPlayerBoughtPro, HandleGetSubscriptionsFailed);
        }

        /// <summary>
        /// The null checks cover calls made before ShowProduct has created the buttons.
        /// </summary>
        void EnableButtons(bool enabled)
        {
            if (mBuyButton != null)
                mBuyButton.Enabled = enabled;

            if (mRestoreButton != null)
                mRestoreButton.Enabled = enabled;
        }

        #endregion
    }
}
