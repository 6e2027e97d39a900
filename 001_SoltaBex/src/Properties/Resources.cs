namespace SoltaBex.Properties
{
    /// <summary>
    /// The form's images, embedded in the assembly beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Animated wait image shown while a request is being sent.</summary>
        internal static System.Drawing.Bitmap loader =>
            new System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("SoltaBex.Properties.loader.gif"));
    }
}
