/*
 * Gives Controller string-level encryption and decryption. Requests are encrypted and signed with
 * keys loaded once in the constructor. Responses are decrypted with the stored secret key path and
 * pass phrase. Both directions convert between strings and bytes as UTF-8.
 */
using TalveVex.PGP;
using System.IO;
using System.Text;

namespace TalveVex
{
	public class PGPWorker
	{
		internal PGPEncryptionKeys encryptionKeys;

		private string publicKeyPath;
		private string secretKeyPath;
		private string passPhrase;
		private string clientPublicKeyPath;
		static Stream GenerateStreamFromString(string value)
		{
			// A null string becomes an empty stream rather than an exception.
			return new MemoryStream(Encoding.UTF8.GetBytes(value ?? ""));
		}

		PGPEncryptDecrypt pgp = new PGPEncryptDecrypt();

		public PGPWorker(string publicKeyPath, string secretKeyPath, string passPhrase, string clientPublicKeyPath) 
		{
			this.secretKeyPath = secretKeyPath;
			this.publicKeyPath = publicKeyPath;
			this.passPhrase = passPhrase;
			this.clientPublicKeyPath = clientPublicKeyPath;

			// The key files are read here, so a bad path or pass phrase fails at construction, not
			// on the first request.
			this.encryptionKeys = new PGPEncryptionKeys(publicKeyPath, secretKeyPath, passPhrase, clientPublicKeyPath);
		}

		public string EncryptAndSign(string request) 
		{
			using (MemoryStream outputStream = new MemoryStream())
			{
				using (Stream inputStream = GenerateStreamFromString(request))
				{
					pgp.EncryptStreamAndSign(inputStream, outputStream, encryptionKeys, true, true);
					var r = outputStream.ToArray();
					return Encoding.UTF8.GetString(r, 0, r.Length);
				}
			}
		}

		public string Decrypt(string encryptedResponce) 
		{
			using (MemoryStream outputStream = new MemoryStream())
			{
				using (Stream inputStream = GenerateStreamFromString(encryptedResponce ))
				{
					// Decryption takes the secret key path and pass phrase again instead of the
					// keys held in encryptionKeys.
					pgp.Decrypt(inputStream, outputStream, secretKeyPath, passPhrase);
					var r = outputStream.ToArray();
					return Encoding.UTF8.GetString(r, 0, r.Length);
				}
			}
		}
	}
}
