/*
 * Selects the individual or the collective device Excel template.
 */
namespace GisGkhHttp.ExcelTemplate
{
    public enum DeviceResExcelTemplateType
    {
        Individual,
        Collective
    }
}
