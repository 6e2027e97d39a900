/*
 * Parameter group requested: common attributes, structural components or house networks.
 */
namespace GisGkhHttp.Model.Houses.Enums
{
    public enum EstateObjectParamsRequestType
    {
        COMMON_ATTRIBUTE_DESCRIPTION,
        STRUCTURAL_COMPONENTS,
        HOUSE_NETS
    }
}
