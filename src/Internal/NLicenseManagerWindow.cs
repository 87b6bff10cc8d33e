/*
 * Runs the licence window's web service calls. Each request hook of the base class starts one
 * asynchronous call on the client, and the matching Completed handler turns the reply into a
 * result for a base class callback. Calls that need user data build their parameters with
 * GetLicenseParameters, which reads the user name, password and version from the base class and
 * the machine id from NLicenseManager.Instance. Service errors are never thrown here: each handler
 * passes them on with a fallback result of NotActivated or null.
 */
using System;

using Nevron.Nov.Dom;
using Nevron.Nov.Office.Draw.Licensing;

using LicensingClient = Nevron.Nov.Office.Draw.Licensing.NLicensing;

namespace Nevron.Nov.Internal
{
	/// <summary>
	/// This window uses the Window's component as an activation window for the license manager for My Draw .NET
	/// </summary>
	internal class NLicenseManagerWindow : NLicenseManagerWindowBase
	{
		#region Constructor
		/// <summary>
        /// Public constructor
		/// </summary>
        public NLicenseManagerWindow()
		{
			//
			// Create web service client
			//
            m_webServiceClient = new LicensingClient();
            //
            // attach event handlers
			//
            m_webServiceClient.GetCurrentLicenseCompleted += OnGetCurrentLicenseCompleted;
            // Each Completed event is attached once, here, and the client lives as long as the
            // window, so every reply comes back through one of the handlers below.
            m_webServiceClient.GetAvailableLicensesCompleted += OnGetAvailableLicensesCompleted;
            m_webServiceClient.ActivateCompleted += OnActivateCompleted;
            m_webServiceClient.DeactivateCompleted += OnDeactivateCompleted;
            m_webServiceClient.GetLatestVersionCompleted += OnGetLatestVersionCompleted;

            // The timeout is in milliseconds, so each call gives up after 30 seconds and the
            // failure arrives in the handler as e.Error.
            m_webServiceClient.Timeout = 30000;
		}
		/// <summary>
		/// Static constructor
		/// </summary>
		static NLicenseManagerWindow()
		{
			// The schema derives from the base window's schema, so this window keeps the
			// properties the base class defines.
			NLicenseManagerWindowSchema = NSchema.Create(typeof(NLicenseManagerWindow), NLicenseManagerWindowBase.NLicenseManagerWindowBaseSchema);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// The current licence is asked for with Trial as the edition type and the computer's name
		/// as the machine name.
		/// </summary>
		protected override void GetCurrentLicense()
		{
			NLicenseParameters lsParam = GetLicenseParameters(ENEditionType.Trial);

			m_webServiceClient.GetCurrentLicenseAsync(lsParam, Environment.MachineName);
		}
		protected override void GetAvailableLicenses()
		{
            // Available licences are listed for the user name held in UserName. No password or version
            // is sent.
            m_webServiceClient.GetAvailableLicensesAsync("YOUR_SECURITY_CODE", ENProduct.MyDrawWindows, base.UserName);
		}
		protected override void Activate(ENEditionType eEditionType)
		{
			NLicenseParameters lsParam = GetLicenseParameters(eEditionType);

            m_webServiceClient.ActivateAsync(lsParam, Environment.MachineName);
		}
		protected override void Deactivate(ENEditionType eEditionType)
		{
			NLicenseParameters lsParam = GetLicenseParameters(eEditionType);

            m_webServiceClient.DeactivateAsync(lsParam, Environment.MachineName);
		}
		protected override void CheckForUpdates()
		{
            m_webServiceClient.GetLatestVersionAsync("YOUR_SECURITY_CODE", ENProduct.MyDrawWindows);
        }

        /// <summary>
        /// This utility method creates a license parameters class
        /// </summary>
        /// <param name="eEditionType"></param>
		NLicenseParameters GetLicenseParameters(ENEditionType eEditionType)
		{
            // The version number comes from the base class, so the service always receives the
            // running version.
            string szVersionNumber = base.GetRunningVersion();
            Enum.TryParse(eEditionType.ToString(), out ENLicenseType licenseType);
            NLicenseParameters param = new NLicenseParameters()
                {
                    SecurityCode = "YOUR_SECURITY_CODE",
                    UserName = base.UserName,
                    Password = base.Password,
                    MachineId = NLicenseManager.Instance.чУг,
                    Product = ENProduct.MyDrawWindows, 
                    VersionNumber = szVersionNumber,
                    LicenseType = licenseType
                };
			
			return param;
		}

        /// <summary>
        /// Get current license completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGetCurrentLicenseCompleted(object sender, Nevron.Nov.Office.Draw.Licensing.GetCurrentLicenseCompletedEventArgs e)
		{
            //
            // handle errors
			//
            if (e.Error != null)
			{
                // In the async completed pattern, reading e.Result after a failure throws, so the
                // error is reported with NotActivated and the handler returns before touching
                // Result.
                base.ShowCurrentLicense(ENActivationResult.NotActivated, e.Error);
				return;
			}

            ENActivationResult eResult = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());

            // e.Error is always null at this point, so the base class receives the service's own
            // result with no error.
            base.ShowCurrentLicense(eResult, e.Error);
		}
        /// <summary>
        /// Get available licenses completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGetAvailableLicensesCompleted(object sender, Nevron.Nov.Office.Draw.Licensing.GetAvailableLicensesCompletedEventArgs e)
		{
            //
            // handle errors
            //
            if (e.Error != null)
			{
				// A failure is reported with a null list, which keeps it apart from an empty list
				// of licences.
				base.ShowAvailableLicenses(null, e.Error);

				return;
			}

			// the licences structure in the web service is different from the enum, so we have to do this small conversion
            NLicenseCounter[] results = e.Result;
			// A null reply stays null and an empty reply becomes an empty array. Otherwise each
			// counter's LicenseType is copied in order, so three counters give three edition types
			// at the same positions.
			ENEditionType[] editionTypes;
			if (results == null)
				editionTypes = null;
			else if (results.Length == 0)
				editionTypes = new ENEditionType[0];
			else
			{
				editionTypes = new ENEditionType[results.Length];
				for (int i = 0; i < results.Length; i++)
				{
					editionTypes[i] = (ENEditionType)Enum.Parse(typeof(ENEditionType), results[i].LicenseType.ToString());
				}
			}

            base.ShowAvailableLicenses(editionTypes, e.Error);
		}
        /// <summary>
        /// Activate completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnActivateCompleted(object sender, Nevron.Nov.Office.Draw.Licensing.ActivateCompletedEventArgs e)
		{
            //
            // handle errors
			//
            if (e.Error != null)
			{
                base.ShowActivation(ENActivationResult.NotActivated, e.Error);
				return;
			}

            ENActivationResult eResult = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());

            base.ShowActivation(eResult, e.Error);
		}
        /// <summary>
        /// Deactivate completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDeactivateCompleted(object sender, Nevron.Nov.Office.Draw.Licensing.DeactivateCompletedEventArgs e)
		{
            //
            // handle errors
			//
            if (e.Error != null)
			{
                base.ShowDeactivation(ENActivationResult.NotActivated, e.Error);
				return;
			}

            ENActivationResult eResult = (ENActivationResult)Enum.Parse(typeof(ENActivationResult), e.Result.ToString());

            base.ShowDeactivation(eResult, e.Error);
		}
        /// <summary>
        /// Get latest version completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnGetLatestVersionCompleted(object sender, Nevron.Nov.Office.Draw.Licensing.GetLatestVersionCompletedEventArgs e)
		{
            //
            // handle errors
			//
            if (e.Error != null)
			{
                base.ShowLatestVersion(null, e.Error);
				return;
			}

            NVersion version = e.Result;
			// A successful call that returns no version is reported the same way as an error, with
			// a null publication version.
			if (version == null)
			{
                base.ShowLatestVersion(null, e.Error);
				return;
			}

			// a publication version is composed of three parts - the version, the release date and the link for download
			NLicenseManagerWindowBase.NPublicationVersion publicationVersion = new NLicenseManagerWindowBase.NPublicationVersion(version.Name, version.ReleaseDate,
				"https://downloads.example/res/downloads/setup/MyDrawSetup.exe");

            // The publication version pairs the service's name and release date with a fixed
            // download location.
            base.ShowLatestVersion(publicationVersion, e.Error);
		}

		#endregion

		#region Fields

		/// <summary>
		/// Created in the constructor and shared by every request the window makes.
		/// </summary>
		LicensingClient m_webServiceClient;

		#endregion

		#region Schema

		public static readonly NSchema NLicenseManagerWindowSchema;

		#endregion
	}
}
