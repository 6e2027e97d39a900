/*
 * Caches HTTP responses in a database table keyed by a digest of the request, so a repeated
 * request can be answered from stored text. Match and Put build the same key from the URI, method,
 * optional State-GUID header and body. Put inserts or overwrites the row, Match returns the stored
 * response of a non-error row, and Clear empties the table. Each private row method opens and
 * commits its own transaction on the shared provider around one command. The connection and
 * provider come from the ICacheDb passed in, and Dispose closes and disposes them.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DBSetExtension.Provider;
using FenveVik;
using Newtonsoft.Json;

namespace GisGkhHttp.Helpers
{
	public class CacheWorker : IDisposable
	{
		/// <summary>
		/// Table and column names are spliced into the SQL text, while values always go in as
		/// parameters; HASH is compared as a fixed-length string, REQUEST and RESPONSE hold UTF-8
		/// bytes, and ISERROR holds 0 or 1.
		/// </summary>
		private const string _TABLE = "CACHE";
		private const string _COLUMN_HASH = "HASH";
		private const string _COLUMN_REQUEST = "REQUEST";
		private const string _COLUMN_RESPONSE = "RESPONSE";
		private const string _COLUMN_DATETIME = "DATETIME";
		private const string _COLUMN_ISERROR = "ISERROR";

		/// <summary>
		/// Taken from the ICacheDb at construction and used by every query; Dispose closes the
		/// connection and disposes the provider, so the instance cannot query after that.
		/// </summary>
		private DbConnection DBConnection;
		private ProviderBase DBProvider;

		public CacheWorker(ICacheDb cacheDb)
		{
			DBConnection = cacheDb.DBConnection;
			DBProvider = cacheDb.DBProvider;
		}

		public void Dispose()
		{
			DBConnection.Close();
			DBProvider.Dispose();
		}

		/// <summary>
		/// Returns the cached response or null on a miss. A row with ISERROR 1 also counts as a
		/// miss: GetRow filters it out and returns null, indexing that null throws, and the catch
		/// turns it into null, as it does for any database or decoding failure.
		/// </summary>
		internal string Match(HttpWebRequest request, string requestContent)
		{
			try
			{
				var hash = GetRequestHash(request, requestContent);
				if (IsRowExist(hash))
				{
					// PutRow and UpdateRow store the response as UTF-8 bytes, so decoding with
					// UTF-8 restores the original string.
					return Encoding.UTF8.GetString(GetRow(hash)[_COLUMN_RESPONSE] as byte[]);
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Stores or overwrites the response under the same hash Match computes, so a later Match
		/// with equal URI, method, State-GUID and body finds it; unlike Match, exceptions reach the
		/// caller.
		/// </summary>
		internal void Put(HttpWebRequest request, string requestContent, string responseString, bool isError = false)
		{
			var hash = GetRequestHash(request, requestContent);
			var requestString = GetRequestString(request, requestContent);
			var dateTime = DateTime.Now;
			// IsRowExist ignores ISERROR, so an existing error row is updated here, and a later
			// successful response replaces an earlier error for the same request.
			if (!IsRowExist(hash))
			{
				PutRow(hash, requestString, responseString, dateTime, isError);
			}
			else
			{
				UpdateRow(hash, requestString, responseString, dateTime, isError);
			}
		}

		internal void Clear()
		{
			RemoveAllRows();
		}

		/// <summary>
		/// Matches any row with the hash regardless of its error flag; the transaction is committed
		/// on both branches before returning, while the reader is still open inside the using
		/// block.
		/// </summary>
		private bool IsRowExist(string hash)
		{
			DBProvider.OpenTransaction();
			var command = DBProvider.CreateCommand($"SELECT * FROM {_TABLE} WHERE {_COLUMN_HASH} = @{_COLUMN_HASH}", null);
			CreateParameter(command, DbType.StringFixedLength, "@" + _COLUMN_HASH, hash);
			using (var query = command.ExecuteReader())
			{
				if (query.Read())
				{
					DBProvider.CommitTransaction();
					return true;
				}
				DBProvider.CommitTransaction();
				return false;
			}
		}

		/// <summary>
		/// Inserts a new row, storing strings as UTF-8 byte arrays and the flag as Int16 0 or 1;
		/// Put calls it only after IsRowExist found no row for the hash.
		/// </summary>
		private void PutRow(string hash, string requestString, string responseString, DateTime dateTime, bool isError)
		{
			DBProvider.OpenTransaction();
			var query = DBProvider.CreateCommand($"INSERT INTO" +
				$" {_TABLE} ( {_COLUMN_HASH},  {_COLUMN_REQUEST}, {_COLUMN_RESPONSE}, {_COLUMN_DATETIME}, {_COLUMN_ISERROR}) " +
				$"VALUES   (@{_COLUMN_HASH}, @{_COLUMN_REQUEST},@{_COLUMN_RESPONSE},@{_COLUMN_DATETIME},@{_COLUMN_ISERROR}) ", null);
			CreateParameter(query, DbType.StringFixedLength, "@" + _COLUMN_HASH, hash);
			CreateParameter(query, DbType.Binary, "@" + _COLUMN_REQUEST, Encoding.UTF8.GetBytes(requestString));
			CreateParameter(query, DbType.Binary, "@" + _COLUMN_RESPONSE, Encoding.UTF8.GetBytes(responseString));
			CreateParameter(query, DbType.DateTime, "@" + _COLUMN_DATETIME, dateTime);
			CreateParameter(query, DbType.Int16, "@" + _COLUMN_ISERROR, Convert.ToInt16(isError));
			query.ExecuteNonQuery();
			DBProvider.CommitTransaction();
		}

		/// <summary>
		/// Deletes the single row for a hash inside its own transaction.
		/// </summary>
		private void RemoveRow(string hash)
		{
			DBProvider.OpenTransaction();
			var query = DBProvider.CreateCommand($"DELETE FROM {_TABLE} WHERE {_COLUMN_HASH} = @{_COLUMN_HASH}", null);
			CreateParameter(query, DbType.StringFixedLength, "@" + _COLUMN_HASH, hash);
			query.ExecuteNonQuery();
			DBProvider.CommitTransaction();
		}

		/// <summary>
		/// Overwrites request, response, time and error flag of the row with this hash, leaving the
		/// hash itself as the key.
		/// </summary>
		private void UpdateRow(string hash, string requestString, string responseString, DateTime dateTime, bool isError)
		{
			DBProvider.OpenTransaction();
			var query = DBProvider.CreateCommand($"UPDATE {_TABLE} " +
				$"SET {_COLUMN_REQUEST} = @{_COLUMN_REQUEST}, {_COLUMN_RESPONSE} = @{_COLUMN_RESPONSE}, {_COLUMN_DATETIME} = @{_COLUMN_DATETIME}, {_COLUMN_ISERROR} = @{_COLUMN_ISERROR} " +
				$" WHERE {_COLUMN_HASH} = @{_COLUMN_HASH}", null);
			CreateParameter(query, DbType.StringFixedLength, "@" + _COLUMN_HASH, hash);
			CreateParameter(query, DbType.Binary, "@" + _COLUMN_REQUEST, Encoding.UTF8.GetBytes(requestString));
			CreateParameter(query, DbType.Binary, "@" + _COLUMN_RESPONSE, Encoding.UTF8.GetBytes(responseString));
			CreateParameter(query, DbType.DateTime, "@" + _COLUMN_DATETIME, dateTime);
			CreateParameter(query, DbType.Int16, "@" + _COLUMN_ISERROR, Convert.ToInt16(isError));
			query.ExecuteNonQuery();
			DBProvider.CommitTransaction();
		}

		/// <summary>
		/// Reads the row with both the hash and the given error flag; the default false means only
		/// non-error rows match. Returns the columns in a dictionary, or null when no row matches,
		/// committing on both paths.
		/// </summary>
		private Dictionary<string, object> GetRow(string hash, bool isError = false)
		{
			DBProvider.OpenTransaction();
			var command = DBProvider.CreateCommand($"SELECT {_COLUMN_HASH},{_COLUMN_REQUEST},{_COLUMN_RESPONSE},{_COLUMN_DATETIME},{_COLUMN_ISERROR} " +
				$"FROM {_TABLE} WHERE {_COLUMN_HASH} = @{_COLUMN_HASH} AND {_COLUMN_ISERROR} = @{_COLUMN_ISERROR}", null);
			CreateParameter(command, DbType.StringFixedLength, "@" + _COLUMN_HASH, hash);
			CreateParameter(command, DbType.Int16, "@" + _COLUMN_ISERROR, Convert.ToInt16(isError));
			using (var query = command.ExecuteReader())
			{
				if (query.Read())
				{
					Dictionary<string, object> row = new Dictionary<string, object>();
					// Copies every selected column under the name the reader reports, so Match can
					// look up the RESPONSE entry by name.
					for (int i = 0; i < query.FieldCount; i++)
					{
						row.Add(query.GetName(i), query.GetValue(i));
					}
					DBProvider.CommitTransaction();

					return row;
				}

				DBProvider.CommitTransaction();
				return null;
			}
		}

		/// <summary>
		/// Deletes every cached row; this is what Clear runs.
		/// </summary>
		private void RemoveAllRows()
		{
			DBProvider.OpenTransaction();
			DBProvider.CreateCommand($"DELETE FROM {_TABLE}", null).ExecuteNonQuery();
			DBProvider.CommitTransaction();
		}

		/// <summary>
		/// Adds one typed, named parameter, keeping every value out of the SQL text.
		/// </summary>
		private void CreateParameter(DbCommand dbCommand, DbType dbType, string name, object value)
		{
			var parameter = dbCommand.CreateParameter();
			parameter.DbType = dbType;
			parameter.ParameterName = name;
			parameter.Value = value;
			dbCommand.Parameters.Add(parameter);
		}

		/// <summary>
		/// Builds the JSON kept in REQUEST from the same four inputs the hash uses; a missing
		/// header collection gives a null State-GUID entry.
		/// </summary>
		private string GetRequestString(HttpWebRequest request, string requestContent)
		{
			return JsonConvert.SerializeObject(new Dictionary<string, object> {
				{ "RequestUri", request.RequestUri },
				{ "Method", request.Method },
				{ "State-GUID", request.Headers?["State-GUID"] },
				{ "Content", requestContent }
			});
		}

		/// <summary>
		/// URI text and method, then State-GUID if present and body if not null, are fed in that
		/// order to both MD5 and SHA-1. The key is the MD5 text followed by the SHA-1 text. A null
		/// body and a missing header are simply left out.
		/// </summary>
		private string GetRequestHash(HttpWebRequest request, string requestContent)
		{
			// New algorithm instances on each call, because GetHash leaves each one finalized.
			var sha1 = new SHA1CryptoServiceProvider();
			var md5 = new MD5CryptoServiceProvider();
			List<byte[]> sha1Values = new List<byte[]>();
			List<byte[]> md5Values = new List<byte[]>();
			sha1Values.Add(Encoding.UTF8.GetBytes(request.RequestUri.OriginalString));
			md5Values.Add(Encoding.UTF8.GetBytes(request.RequestUri.OriginalString));
			sha1Values.Add(Encoding.UTF8.GetBytes(request.Method));
			md5Values.Add(Encoding.UTF8.GetBytes(request.Method));
			var stateGUID = GetHeader(request.Headers, "State-GUID");
			if (stateGUID != null)
			{
				sha1Values.Add(Encoding.UTF8.GetBytes(stateGUID));
				md5Values.Add(Encoding.UTF8.GetBytes(stateGUID));
			}

			if (requestContent != null)
			{
				sha1Values.Add(Encoding.UTF8.GetBytes(requestContent));
				md5Values.Add(Encoding.UTF8.GetBytes(requestContent));
			}
			var hashMD5 = GetHash(md5, md5Values).ToHex(true);
			var hashSHA1 = GetHash(sha1, sha1Values).ToHex(true);
			return hashMD5 + hashSHA1;
		}

		/// <summary>
		/// Returns null when either the collection or the named header is missing, otherwise the
		/// header value.
		/// </summary>
		private string GetHeader(WebHeaderCollection headers, string headerName)
		{
			if (headers == null)
			{
				return null;
			}
			if (headers[headerName] != null)
			{
				return headers[headerName];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Streams each array with TransformBlock and finishes the last with TransformFinalBlock,
		/// so the digest equals hashing all arrays joined in order. Hash is only filled after the
		/// final block, and callers always pass at least the URI and method, so that block is
		/// always reached.
		/// </summary>
		private static byte[] GetHash(HashAlgorithm hashAlgorithm, List<byte[]> values)
		{
			var valuesCount = values.Count;

			if (valuesCount > 0)
			{
				for (var i = 0; i < valuesCount; i++)
				{
					if (i == valuesCount - 1)
					{
						hashAlgorithm.TransformFinalBlock(values[i], 0, values[i].Length);
					}
					else
					{
						hashAlgorithm.TransformBlock(values[i], 0, values[i].Length, values[i], 0);
					}
				}
			}

			return hashAlgorithm.Hash;
		}
	}
}
