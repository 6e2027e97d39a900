/*
 * Marks whether a multipart form parameter is a plain field or a file.
 */
namespace GisGkhHttp.Helpers.MultiForms
{
    public enum FormDataParamType
    {
        Field,
        File
    }
}
