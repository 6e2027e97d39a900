/*
 * Disposable contract whose implementers fill their structure from an address string.
 */
using System;

namespace GkhImport.Export
{
    public interface IExportStructure : IDisposable
    {
        void FillStructure(string address);
    }
}
