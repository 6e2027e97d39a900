/*
 * Holds one named form parameter, tagged as a plain field or a file, with its string value and a
 * separate file name.
 */
using System;
using System.IO;

namespace ReformaGkhApi.HttpHelpers.MultiForms
{
    public enum PostDataParamType
    {
        Field, File
    }

    public class PostDataParam
    {
        public string Name;
        public string FileName;
        public string Value;
        public PostDataParamType Type;
        /// <summary>
        /// The constructor leaves FileName null, so it must be assigned separately.
        /// </summary>
        public PostDataParam(string name, string value, PostDataParamType type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
        }
    }
}
