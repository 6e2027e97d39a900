/* Cache of the GIS portal web client (008 CacheWorker, opened by 011 CacheDb as Fb\CacheDb\JKH_HTTP_CACHE.FDB):
   one row per request, keyed by the MD5 and SHA-1 hex of address, method, State-GUID and body. */
CREATE TABLE CACHE (
  HASH CHAR(72) NOT NULL PRIMARY KEY,
  REQUEST BLOB SUB_TYPE 0,
  RESPONSE BLOB SUB_TYPE 0,
  "DATETIME" TIMESTAMP,
  ISERROR SMALLINT
);
