/*
 * Builds and reads OpenPGP messages with BouncyCastle. EncryptStreamAndSign signs the input bytes,
 * wraps them as literal data and a trailing signature, zip-compresses that, encrypts it with
 * AES-256 to one public key and, if asked, armors it as text. Decrypt undoes the layers. It
 * decodes armor if present, looks up each recipient key id in a secret key ring file, unlocks the
 * matching key with the passphrase, and writes the literal data bytes to the output stream.
 */
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;
using System;
using System.IO;

namespace TalveVex.PGP
{
	internal class PGPEncryptDecrypt
	{

		internal void EncryptStreamAndSign(Stream inputStream,
										  Stream outputStream,
										  PGPEncryptionKeys encryptionKeys,
										  bool armor,
										  bool withIntegrityCheck)
		{
			// Disposing outputStream here closes the caller's stream when encryption ends, so the
			// caller cannot write to it afterwards.
			using (outputStream)
			{
				using (Stream armoredStream = armor ? new ArmoredOutputStream(outputStream) : outputStream)
				{
					PgpCompressedDataGenerator dataCompressor = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);

					PgpSignatureGenerator signatureGenerator = new PgpSignatureGenerator(encryptionKeys.SecretKey.PublicKey.Algorithm, HashAlgorithmTag.Sha1);

					{
						string userId = null;
						// Only the first user id is taken; a key with no user ids leaves userId
						// null.
						foreach (string s in encryptionKeys.SecretKey.PublicKey.GetUserIds())
						{
							userId = s; // the first user id is used

							break;
						}						

						PgpSignatureSubpacketGenerator signatureSubpacketGenerator = new PgpSignatureSubpacketGenerator();

						try
						{
							// Uses reflection to clear the generator's private list of pending
							// subpackets, so only the signer user id set below is hashed; if the
							// field is not found, the step is skipped.
							var f = signatureSubpacketGenerator.GetType().GetField("sigSubV", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
							var v = f.GetValue(signatureSubpacketGenerator);
							v.GetType().GetMethod("Clear").Invoke(v, null);
						}
						catch
						{
							//ok, just skip it
							//User id generation is more important
						}

						signatureSubpacketGenerator.SetSignerUserId(false, userId);
						signatureGenerator.SetHashedSubpackets(signatureSubpacketGenerator.Generate());
					}

					// A BinaryDocument signature is computed over the exact bytes, with no
					// line-ending normalization.
					signatureGenerator.InitSign(PgpSignature.BinaryDocument, encryptionKeys.PrivateKey);

					Stream encrypterOut;
					PgpEncryptedDataGenerator dataGenerator;

					dataGenerator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, withIntegrityCheck, new SecureRandom());

					dataGenerator.AddMethod(encryptionKeys.PublicKey);

					// The streams nest output ← armor ← encryption ← compression, so data is
					// compressed before it is encrypted; the 16384-byte buffer makes the encrypter
					// write partial-length packets.
					encrypterOut = dataGenerator.Open(armoredStream, new byte[1 << 14]);
					var dataCompressorStream = dataCompressor.Open(encrypterOut);
					// The one-pass header comes before the literal data so a reader can hash the
					// content while it streams.
					signatureGenerator.GenerateOnePassVersion(false).Encode(dataCompressorStream);

					PgpLiteralDataGenerator pgpLiteralDataGenerator = new PgpLiteralDataGenerator();
					Stream pOut = pgpLiteralDataGenerator.Open(dataCompressorStream, PgpLiteralData.Binary, "CONSOLE", DateTime.UtcNow, new byte[16384]);


					int read;
					byte[] buffer = new byte[16384];

					// Each chunk goes to both the signature hash and the literal packet, so the
					// signature covers exactly the written bytes.
					while ((read = inputStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						signatureGenerator.Update(buffer, 0, read);
						pOut.Write(buffer, 0, read);
					}
					// Closing the literal stream ends that packet before the signature packet is
					// appended after it.
					pOut.Close();

					Stream os = signatureGenerator.Generate().Encode();
					while ((read = os.Read(buffer, 0, buffer.Length)) > 0)
					{
						dataCompressorStream.Write(buffer, 0, read);
					}
					// Layers are closed innermost first so each one finishes before its outer
					// layer writes its own ending.
					dataCompressorStream.Close();
					encrypterOut.Close();
				}
			}
		}

		internal void Decrypt(Stream inputStream, Stream outputStream, string privateKeyPath, string passPhrase)
		{
			// Accepts either armored text or binary input.
			Stream decodedStream = PgpUtilities.GetDecoderStream(inputStream);
			PgpObjectFactory plainFact;
			PgpObject message,
					redObj;
			bool knownKey = false;

			plainFact = new PgpObjectFactory(decodedStream);
			message = plainFact.NextPgpObject();

			if (message is PgpEncryptedDataList)
			{
				PgpEncryptedDataList encDataList = (PgpEncryptedDataList)message;

				PgpPrivateKey privateKey;
				PgpSecretKeyRingBundle pgpSecurityBundle;
				PgpSecretKey secretKey;
				PgpPublicKeyEncryptedData pbe;

				pgpSecurityBundle = new PgpSecretKeyRingBundle(
						PgpUtilities.GetDecoderStream(File.OpenRead(privateKeyPath)));
				// Entries whose key id is not in the key ring are skipped.
				foreach (PgpPublicKeyEncryptedData pubKeyData in encDataList.GetEncryptedDataObjects())
				{
					secretKey = pgpSecurityBundle.GetSecretKey(pubKeyData.KeyId);

					if (secretKey == null)
						continue;  // we don't have the right key, let's try the next one
					else
						knownKey = true;

					pbe = pubKeyData;

					privateKey = secretKey.ExtractPrivateKey(passPhrase.ToCharArray());
					var str = pbe.GetDataStream(privateKey);
					plainFact = new PgpObjectFactory(str);

					redObj = plainFact.NextPgpObject();

					while (redObj != null)
					{
						// Matches exact types; any other packet, such as one-pass signature or
						// signature packets, is read and ignored.
						Type fredObjType = redObj.GetType();
						// Data
						if (fredObjType.Equals(typeof(PgpLiteralData)))
						{
							var utsDataStream = ((PgpLiteralData)redObj).GetDataStream();
							using (utsDataStream)
							{
								int ch;
								while ((ch = utsDataStream.ReadByte()) >= 0)
								{
									outputStream.WriteByte((byte)ch);
								}
							}
						}
						// Compressed data
						else if (fredObjType.Equals(typeof(PgpCompressedData)))
						{
							PgpObjectFactory fobjf;
							fobjf = new PgpObjectFactory(((PgpCompressedData)redObj).GetDataStream());
							// Inside compressed data only literal packets are copied out.
							redObj = fobjf.NextPgpObject();
							while (redObj != null)
							{
								var litData = redObj as PgpLiteralData;
								if (litData != null)
								{
									var utsDataStream = litData.GetDataStream();
									using (utsDataStream)
									{
										int ch;
										while ((ch = utsDataStream.ReadByte()) >= 0)
										{
											outputStream.WriteByte((byte)ch);
										}
									}
								}

								redObj = fobjf.NextPgpObject();
							}
						}

						redObj = plainFact.NextPgpObject();
					}

					// Checked after all packets are read, because the modification detection code
					// follows the data.
					if (pbe.IsIntegrityProtected() && !pbe.Verify())
						throw new PgpException("Message failed integrity check");
				}

				// Reached when no recipient entry matched any key in the file.
				if (!knownKey)
					throw new ArgumentException("Unable to find encrypted message in the keyfile");
			}
			else
				throw new ArgumentException("Message not an encrypted message");
		}

	}
}
