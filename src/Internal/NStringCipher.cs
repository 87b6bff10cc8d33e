/*
 * Encrypts short strings to Base64 text and back with Rijndael in CBC mode, using a fixed key and
 * IV held in static fields. GetCode prefixes the text with its length and a semicolon, then pads
 * it. GetDecode uses that prefix to cut the original text out of the decrypted bytes, so it
 * expects input produced by GetCode.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace Nevron.Nov.Internal
{
	internal class NStringCipher
	{
		#region Encryption / Decryption

		/// <summary>
		/// Key and IV are shared by both methods; text encrypted with one pair decodes only with
		/// the same pair.
		/// </summary>
		static byte[] Key = Convert.FromBase64String ("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=");
		static byte[] IV = Convert.FromBase64String ("AAAAAAAAAAAAAAAAAAAAAA==");
		/// <summary>
		/// ASCII encoding turns characters outside ASCII into '?', so such text does not
		/// round-trip.
		/// </summary>
		static Encoding ENCODER_DECODER { get { return new ASCIIEncoding (); } }

		/// <summary>
		/// Each access returns a new instance, which the using block in each method disposes.
		/// Padding stays at the default, PKCS7.
		/// </summary>
		private static RijndaelManaged Renewable {
			get  {
				RijndaelManaged r = new RijndaelManaged ();
				r.Mode = CipherMode.CBC; //http://security.stackexchange.com/questions/19902/using-fixed-ivs-wont-break-aes-in-cbc
				return r;
			}
		}

		// Encrypts a string.
		internal static string GetCode (string data)
		{
			// Example: "abc" becomes "3;abc", then gains eleven '0' characters to reach 16. The
			// prefix is what lets GetDecode discard that padding.
			data = data.Length.ToString() + ";" + data;
			while(data.Length < 16)
				data += "0";

			using (var rijndael = Renewable) {

				using (var encryptor = rijndael.CreateEncryptor(Key, IV)) {
					var ms = new MemoryStream();

					using(var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
						var msg = ENCODER_DECODER.GetBytes(data);
						cs.Write(msg, 0, msg.Length);
						// Writes the final padded block so that ms.ToArray below returns the
						// complete ciphertext.
						cs.FlushFinalBlock();

						return Convert.ToBase64String(ms.ToArray());
					}
				}
			}
		}

		// Decrypts the text.
		internal static string GetDecode (string encoded)
		{
			// Null or empty input gives null rather than an exception.
			if (encoded == null || encoded.Length == 0)
				return null;

			byte[] clip = Convert.FromBase64String (encoded);

			using (var rijndael = Renewable) {
				using (var decryptor = rijndael.CreateDecryptor (Key, IV)) {
					using (var cs = new CryptoStream (new MemoryStream (clip), decryptor, CryptoStreamMode.Read)) {
						//decrypt exacty this number of bytes
						byte[] decodedBytes = new byte[clip.Length];
						// The buffer is as long as the ciphertext, which is at least as long as
						// the plaintext. Unused trailing bytes stay zero and become '\0'
						// characters, which the length-based Substring drops.
						cs.Read (decodedBytes, 0, decodedBytes.Length);

						string decrypted = ENCODER_DECODER.GetString (decodedBytes);
		
						int sepIndex = decrypted.IndexOf (";");
						int length = int.Parse (decrypted.Substring (0, sepIndex));

						// Example: "3;abc" followed by padding gives sepIndex 1 and length 3, so
						// "abc" is returned. Input without a semicolon makes sepIndex -1, and
						// Substring then throws.
						return decrypted.Substring (sepIndex + 1, length);
					}
				}
			}
		}
		#endregion
	}
}
