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
        OnlySet,
        /// <summary>The set's rows, then the database (same as Complex).</summary>
        Select = Complex,
        CacheAndDatabase = Complex,
        /// <summary>Only the rows the set already holds (same as OnlySet).</summary>
        Cache = OnlySet,
        /// <summary>
        /// Every row of the table, read from the database (008 reads whole tables with it at the
        /// start of an upload; same as OnlyDataBase: Complex without a filter or query returns only
        /// the rows the set already holds).
        /// </summary>
        All = OnlyDataBase,
        /// <summary>
        /// As Complex, but values must match exactly: text is compared as it is, with case and
        /// spaces, in the set and in the database.
        /// </summary>
        StrictSelect = 100,
        /// <summary>
        /// As Complex, but a database row whose key the set holds as a deleted row is not returned,
        /// so a row deleted in the set is not brought back before Save.
        /// </summary>
        SkipUndeleted = 101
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
        ValueDisplayText = FromColumnModel,
        /// <summary>
        /// Names 008 reads fields with (same as FromColumnModel): the row keeps no original values,
        /// so OldValue and Original read the value the row holds now.
        /// </summary>
        Current = FromColumnModel,
        Default = FromColumnModel,
        FieldIdRead = FromColumnModel,
        GetFromMainTable = FromColumnModel,
        OldValue = FromColumnModel,
        Original = FromColumnModel,
        Quick = FromColumnModel,
        Real = FromColumnModel,
        WithName = FromColumnModel,
        Id = FromColumnModel,
        /// <summary>
        /// Written converted to the column's type as DBData.Convert reads it (yes/no words, either
        /// decimal separator, spreadsheet day numbers for dates); an empty value or one that does
        /// not convert is written as DBNull.
        /// </summary>
        Value = 100,
        /// <summary>
        /// The value as the database takes it: converted by the set's data handler, an empty value
        /// written as DBNull whatever the column model allows (same as AllowDBNull).
        /// </summary>
        DBValue = AllowDBNull,
        /// <summary>
        /// Written as given, without any conversion (null and an empty string as DBNull).
        /// </summary>
        None = 101,
        /// <summary>
        /// The given value takes priority over the stored one: always written, an empty value as
        /// DBNull, whatever the column model allows (same as AllowDBNull).
        /// </summary>
        PriorityWriting = AllowDBNull,
        /// <summary>
        /// Updates the field only with a value: an empty value leaves the stored one as it is.
        /// </summary>
        Update = 102,
        /// <summary>
        /// Fills the field of a new row, or an empty field; a field of a row read from the database
        /// that already holds a value keeps it.
        /// </summary>
        Insert = 103,
        /// <summary>
        /// Text is trimmed and a blank text written as DBNull; then as FromColumnModel.
        /// </summary>
        Clean = 104,
        /// <summary>
        /// Text is read as XML data writes it: numbers with a dot, dates as yyyy-MM-dd (with time)
        /// or dd.MM.yyyy, true/false; an empty text or one that does not read is written as DBNull.
        /// </summary>
        XML = 105,
        /// <summary>
        /// Read: DBNull comes back as null. Written as FromColumnModel.
        /// </summary>
        ConvertNull = 106
    }
    #endregion

}
