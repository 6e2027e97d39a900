namespace ExampleAppWebPars
{
    /// <summary>
    /// Тип результата
    /// </summary>
    enum ResultType : byte
    {
        /// <summary>
        /// Only OK is used by SearchElement, so callers tell results apart by Element.
        /// </summary>
        OK = 1,
        Error = 0
    }

}
