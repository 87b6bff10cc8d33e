/*
 * Converts diagram files between formats by sending them to a remote conversion service. The
 * static constructor derives a password once from an embedded encrypted value. Convert encrypts
 * the payload with that password, sends it through a lazily created NVisioService and decrypts the
 * returned data with the same password. CanLoad and CanSave decide by whether the file extension
 * parses as a member of the load or save format enum.
 */
using System;
using System.Text;
using System.IO;
using Nevron.Nov.Cryptography;
using Nevron.Draw.VisioService;
using Nevron.Nov.Text;
using Nevron.Nov.Office.Draw;

namespace Nevron.Nov.Internal
{
	internal class NVisioTransferService : NDiagramConverter
	{
		#region Fields

		private NVisioService mVisioService;

		#endregion

		#region Constructors

		public NVisioTransferService ()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The service client is created on first use and reused after that.
		/// </summary>
		private NVisioService VisioService {
			get {
				if (mVisioService == null)
					mVisioService = new NVisioService ();
				return mVisioService;
			}
		}

		#endregion

		#region Overriden Implementation

		static readonly string m_Code;

		/// <summary>
		/// Decodes the Base64 bytes, decrypts them with PKZip classic encryption using the
		/// namespace name of MainClass as the password, and reads the result as UTF-8. Convert uses
		/// this one value to encrypt requests and to decrypt responses.
		/// </summary>
		static NVisioTransferService ()
		{
			byte[] clip = NConvert.FromBase64String ("AAAAAAAAAAAAAAAAAAAAAAAAAAA=");
			byte[] proper = global::Nevron.Nov.Cryptography.NCryptography.DecryptPkzipClassic (clip, typeof (global::Nevron.Nov.Office.Draw.MainClass).Namespace);
			m_Code = NEncoding.UTF8.GetString (proper);
		}

		/// <summary>
		/// Returns true only if the extension parses as a LoadFileFormat member; the parsed value
		/// is discarded.
		/// </summary>
		public override bool CanLoad (string sFileExtension)
		{
			LoadFileFormat eDiagramLoadFileFormat;
			return TryParseFormat<LoadFileFormat> (sFileExtension, out eDiagramLoadFileFormat);
		}

		public override bool CanSave (string sFileExtension)
		{
			SaveFileFormat eDiagramSaveFileFormat;
			return TryParseFormat<SaveFileFormat> (sFileExtension, out eDiagramSaveFileFormat);
		}

		/// <summary>
		/// A non-empty ErrorMessage in the response is thrown as an Exception with that text.
		/// Otherwise the response data is decrypted with the same m_Code used for the request.
		/// </summary>
		public override byte[] Convert (byte[] httpPostStage1Data, string fromFileType, string toFileType)
		{
			httpPostStage1Data = Nevron.Nov.Cryptography.NCryptography.EncryptPkzipClassic (httpPostStage1Data, m_Code);

			NVisioServiceResponse response = VisioService.ConvertData (httpPostStage1Data, fromFileType, toFileType);

			if (!string.IsNullOrEmpty (response.ErrorMessage))
				throw new Exception (response.ErrorMessage);

			return global::Nevron.Nov.Cryptography.NCryptography.DecryptPkzipClassic (response.Data, m_Code);
		}
		#endregion

		#region Override

		protected override void SetLicense (Stream inputStream)
		{
		}

		#endregion
	}
}
