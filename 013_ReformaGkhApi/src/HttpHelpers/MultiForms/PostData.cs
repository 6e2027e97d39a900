/*
 * Builds a multipart/form-data body as one string. Each param becomes a part opened by the
 * boundary line, with a Content-Disposition header (plus filename and an octet-stream Content-Type
 * for files), a blank line, its Value and CRLF; the closing boundary ends the body.
 */
using System.Collections.Generic;
using System.Text;

namespace ReformaGkhApi.HttpHelpers.MultiForms
{
    /// <summary>
    /// Body of a multipart/form-data post. The boundary is the one HttpHelper.DoPostMultiform names
    /// in its Content-Type header.
    /// </summary>
    public class PostData
    {
        private const string Boundary = "----WebKitFormBoundaryA8L3BMpj9IjIWo55";

        public List<PostDataParam> Params { get; } = new List<PostDataParam>();

        public string GetPostData()
        {
            var sb = new StringBuilder();
            foreach (var param in Params)
            {
                sb.Append("--").Append(Boundary).Append("\r\n");
                sb.Append("Content-Disposition: form-data; name=\"").Append(param.Name).Append('"');
                if (param.Type == PostDataParamType.File)
                    sb.Append("; filename=\"").Append(param.FileName).Append("\"\r\nContent-Type: application/octet-stream");
                sb.Append("\r\n\r\n").Append(param.Value).Append("\r\n");
            }
            // The trailing -- marks the last part; with no params the body is only this line.
            sb.Append("--").Append(Boundary).Append("--\r\n");
            return sb.ToString();
        }
    }
}
