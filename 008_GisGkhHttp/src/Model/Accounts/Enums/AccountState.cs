namespace GisGkhHttp.Model.Accounts.Enums
{
    /// <summary>
    /// State of an account in the account search (its name is sent as the filter).
    /// </summary>
    public enum AccountState
    {
        RUNNING,
        CLOSED
    }
}
