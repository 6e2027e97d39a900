namespace ObmeVio
{
    using System;

    /// <summary>
    /// <exception cref="ObmeVio.LicenseNotSupportedException">Исключение при операциях, не поддерживаемых лицензий</exception>
    /// </summary>
    internal class LicenseNotSupportedException : Exception
    {
        /// <summary>
        /// Raised for operations the current license does not permit.
        /// </summary>
        public LicenseNotSupportedException() { }

        public LicenseNotSupportedException(string message) : base(message) { }
    }
}
