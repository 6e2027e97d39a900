using System;
using ReformaGkhApi.ReformaGkhService;

namespace ReformaGkhApi
{
    /// <summary>
    /// Asked per house by ExportHouseList: the handler names the local house (MKD_ID, its file
    /// folder, a Tag handed on to ReadTemplateEventArgs) or sets CancelUpload to skip it.
    /// </summary>
    public class GetMkdInfoEventArgs : EventArgs
    {
        public HouseData HouseData { get; set; }
        public long? MKD_ID { get; set; }
        public string MKDFolderName { get; set; }
        public object Tag { get; set; }
        public bool CancelUpload { get; set; }
    }

    /// <summary>
    /// Asked per template path: the handler puts the value of Template for MKD_ID and Tag into
    /// ReturnValue, of type ReturnValueType (or null).
    /// </summary>
    public class ReadTemplateEventArgs : EventArgs
    {
        public long? MKD_ID { get; set; }
        public string Template { get; set; }
        public Type ReturnValueType { get; set; }
        public object Tag { get; set; }
        public object ReturnValue { get; set; }
    }

    public class LogEventArgs : EventArgs
    {
        public string Message { get; set; }
        public bool InsertTimeStamp { get; set; }
    }
}
