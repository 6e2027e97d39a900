namespace GisGkhHttp.Resource
{
    public static class GisResourceDefines
    {
        /// <summary>
        /// Items requested per page when a list is read page by page.
        /// </summary>
        public const int GET_LIMIT = 100;
    }
}
