using DBSetExtension;

namespace DBSetExtension
{
    #region ENUM

    /// <summary>
    /// Classifies a SQL command by its leading verb; Other covers every remaining statement.
    /// </summary>
    public enum SqlCommandType
    {
        Select,
        Insert,
        Update,
        Delete,
        Other
    }

    /// <summary>
    /// Selects which source rows are read from: the database, the set, or both.
    /// </summary>
    public enum DBSelectMode
    {
        Complex,
        OnlyDataBase,
        OnlySet
    }

    /// <summary>
    /// States how a row field treats DBNull, with FromColumnModel taking the rule from the column.
    /// </summary>
    public enum DBRowFieldMode
    {
        AllowDBNull,
        DisallowDBNull,
        FromColumnModel,
        Set = FromColumnModel,
        Select = FromColumnModel,
        New = FromColumnModel,
        ValueDisplayText = FromColumnModel
    }
    #endregion

}
