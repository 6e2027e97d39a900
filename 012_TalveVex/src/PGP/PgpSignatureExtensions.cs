using Org.BouncyCastle.Bcpg.OpenPgp;
using System.IO;

namespace TalveVex.PGP
{
	/// <summary>
	/// Encode() without arguments, as PGPEncryptDecrypt calls it: the encoded signature packet as a readable stream.
	/// </summary>
	internal static class PgpSignatureExtensions
	{
		internal static Stream Encode(this PgpSignature signature)
		{
			return new MemoryStream(signature.GetEncoded());
		}
	}
}
