namespace GisGkhApi.Enums
{
    /// <summary>
    /// How a house is placed in GIS GKH (MKD.MKD_IMPORTTYPE): as a managing organisation (UO) or as
    /// a resource supplier (RSO). Any other stored number matches neither.
    /// </summary>
    public enum HouseImportType
    {
        UO = 1,
        RSO = 2
    }
}
