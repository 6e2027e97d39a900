/*
 * Loads, when constructed, the OpenPGP keys that one client needs from key ring files, and exposes
 * them as read-only properties. The constructor reads four things in turn: an encryption key from
 * the peer's public ring, a signing secret key and its unlocked private key from the secret ring,
 * and a fingerprint string from the own public ring. Each reader throws ArgumentException when it
 * finds no suitable key.
 */
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using System;
using System.IO;
using System.Linq;

namespace TalveVex.PGP
{
	/// <summary>
	/// Stores encryption keys plus related data.
	/// </summary>
	internal class PGPEncryptionKeys
	{
		/// <summary>
		/// The PGP public key to use for encryption.
		/// </summary>
		public PgpPublicKey PublicKey { get; private set; }
		/// <summary>
		/// For decryption.
		/// </summary>
		public string PublicKeyPath { get; private set; }
		/// <summary>
		/// For decryption.
		/// </summary>
		public string SecretKeyPath { get; private set; }
		/// <summary>
		/// Needed to decrypt using the secret key
		/// </summary>
		public string PassPhrase { get; private set; }
		/// <summary>
		/// Needed to sign the message
		/// </summary>
		public PgpSecretKey SecretKey { get; private set; }
		/// <summary>
		/// Needed to sign the message
		/// </summary>
		public PgpPrivateKey PrivateKey { get; private set; }
		/// <summary>
		/// Uppercase hex fingerprint of the first key in the own public ring, which Controller
		/// appends to its service URL; this is the only property with a public setter.
		/// </summary>
		public string FingerPrint { get; set; }

		public PGPEncryptionKeys(string publicKeyPath,
								 string secretKeyPath,
								 string passPhrase,
								 string clientPublicKeyPath)
		{
			// Only the own public ring path is checked here; the other paths fail later, when
			// File.OpenRead reaches them.
			if (string.IsNullOrWhiteSpace(publicKeyPath))
				throw new ArgumentException("Can't encrypt without a public key.", nameof(publicKeyPath));

			this.PublicKeyPath = publicKeyPath;
			this.SecretKeyPath = secretKeyPath;
			// PassPhrase must be set before ReadPrivateKey runs, because that method reads the
			// property and takes no pass phrase parameter.
			this.PassPhrase = passPhrase;

			// Encryption uses the peer's key from clientPublicKeyPath, while publicKeyPath only
			// supplies the fingerprint.
			this.PublicKey = ReadPublicKey(clientPublicKeyPath);
			this.SecretKey = ReadSecretKey(secretKeyPath);
			// The secret ring file is opened and parsed a second time here, with the same search
			// as ReadSecretKey, so PrivateKey belongs to SecretKey.
			this.PrivateKey = ReadPrivateKey(secretKeyPath);
			this.FingerPrint = ReadFingerPrintKey(publicKeyPath);
		}

		private PgpPublicKey ReadPublicKey(string publicKeyPath)
		{
			using (Stream keyInputStream = PgpUtilities.GetDecoderStream(File.OpenRead(publicKeyPath)))
			{
				PgpPublicKeyRingBundle publicKeyRingBundle = new PgpPublicKeyRingBundle(keyInputStream);
				// Keeps a master encryption key only as a fallback: the first encryption key that
				// is not a master key is returned at once. For example, a ring holding an
				// encryption master key followed by an encryption subkey yields the subkey.
				PgpPublicKey masterEncryptionKey = null;
				foreach (PgpPublicKeyRing publicKeyRing in publicKeyRingBundle.GetKeyRings())
				{
					foreach (PgpPublicKey publicKey in publicKeyRing.GetPublicKeys())
					{
						if (!publicKey.IsEncryptionKey)
							continue;
						if (!publicKey.IsMasterKey)
							return publicKey;
						if (masterEncryptionKey == null)
							masterEncryptionKey = publicKey;
					}
				}
				// Reached only when no encryption subkey exists in any ring.
				if (masterEncryptionKey != null)
					return masterEncryptionKey;
			}

			throw new ArgumentException("Can't find encryption key in key ring.");
		}

		private PgpSecretKey ReadSecretKey(string secretKeyPath)
		{
			using (Stream keyInputStream = PgpUtilities.GetDecoderStream(File.OpenRead(secretKeyPath)))
			{
				PgpSecretKeyRingBundle secretKeyRingBundle = new PgpSecretKeyRingBundle(keyInputStream);
				foreach (PgpSecretKeyRing secretKeyRing in secretKeyRingBundle.GetKeyRings())
				{
					foreach (PgpSecretKey key in secretKeyRing.GetSecretKeys())
					{
						// The first signing-capable key wins, in ring order and then key order.
						if (key.IsSigningKey)
							return key;
					}
				}
			}
			throw new ArgumentException("Can't find secret key in key ring.");
		}

		private PgpPrivateKey ReadPrivateKey(string secretKeyPath)
		{
			using (Stream keyInputStream = PgpUtilities.GetDecoderStream(File.OpenRead(secretKeyPath)))
			{
				PgpSecretKeyRingBundle secretKeyRingBundle = new PgpSecretKeyRingBundle(keyInputStream);
				foreach (PgpSecretKeyRing secretKeyRing in secretKeyRingBundle.GetKeyRings())
				{
					foreach (PgpSecretKey key in secretKeyRing.GetSecretKeys())
					{
						// A wrong pass phrase makes this extraction throw, which aborts the
						// constructor.
						if (key.IsSigningKey)
							return key.ExtractPrivateKey(PassPhrase.ToCharArray());
					}
				}
			}
			throw new ArgumentException("Can't find private key in key ring.");
		}

		private string ReadFingerPrintKey(string publicKeyPath)
		{
			using (Stream keyInputStream = PgpUtilities.GetDecoderStream(File.OpenRead(publicKeyPath)))
			{
				PgpPublicKeyRingBundle publicKeyRingBundle = new PgpPublicKeyRingBundle(keyInputStream);
				foreach (PgpPublicKeyRing publicKeyRing in publicKeyRingBundle.GetKeyRings())
				{
					foreach (PgpPublicKey pgpPublicKey in publicKeyRing.GetPublicKeys())
					{
						// Returns on the first key of the first ring, so only that key's
						// fingerprint is used. Each byte becomes two uppercase hex digits, so the
						// bytes 0x0A and 0xFF give "0AFF".
						return string.Concat(pgpPublicKey.GetFingerprint().Select(item => item.ToString("X2")));
					}
				}
			}
			throw new ArgumentException("Can't find secret key in key ring.");
		}



	}
}
