using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi
{
    public partial class ReformaGkhApiClient
    {
        /// <summary>
        /// Closes the service channel that the first call opened; a faulted one is aborted.
        /// </summary>
        public void Dispose()
        {
            if (serviceClient == null)
                return;
            if (serviceClient.State == CommunicationState.Faulted)
                serviceClient.Abort();
            else
                serviceClient.Close();
            serviceClient = null;
        }

        public partial class ProfileDataExportHelper
        {
            /// <summary>
            /// Files of one file list: every file in the folder is uploaded and its new id added. The
            /// ids the list held stay unless DeleteFilesFromSite is on.
            /// </summary>
            private int[] UploadFiles(int[] fileIds, string path)
            {
                var result = new List<int>();
                if (fileIds != null && !client.Settings882.DeleteFilesFromSite)
                    result.AddRange(fileIds);
                foreach (var file in GetUploadFiles(path))
                {
                    var id = Upload(file);
                    if (id != null)
                        result.Add(id.Value);
                }
                if (fileIds == null && result.Count == 0)
                    return null;
                return result.ToArray();
            }

            /// <summary>
            /// One file field: the first file of the folder, uploaded, replaces the id. With nothing
            /// uploaded the id stays, or is cleared when DeleteFilesFromSite is on.
            /// </summary>
            private int? UploadFile(int? fileId, string path)
            {
                var file = GetUploadFiles(path).FirstOrDefault();
                var id = file != null ? Upload(file) : null;
                if (id != null)
                    return id;
                return client.Settings882.DeleteFilesFromSite ? null : fileId;
            }

            /// <summary>
            /// The folder's files by name; none when ExportFiles is off or the folder is missing.
            /// </summary>
            private string[] GetUploadFiles(string path)
            {
                if (!client.Settings882.ExportFiles || !Directory.Exists(path))
                    return new string[0];
                return Directory.GetFiles(path).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            }

            /// <summary>
            /// Sends one file through SetUploadFile; a failure is logged and gives null.
            /// </summary>
            private int? Upload(string file)
            {
                try
                {
                    var fileObject = new FileObject { name = Path.GetFileName(file), data = Convert.ToBase64String(File.ReadAllBytes(file)) };
                    return client.ServiceClient.SetUploadFile(fileObject).id;
                }
                catch (Exception ex)
                {
                    client.OnLog($"\tФАЙЛ НЕ ВЫГРУЗИЛСЯ ({file}): {client.PrepareException(ex).Message}", false);
                    return null;
                }
            }
        }
    }
}
