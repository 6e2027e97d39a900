/*
 * Base for aggregate wrappers holding the data COM object and, optionally, its metadata object.
 */
using GkhImport.OneS.DataTypes.Attributes;

namespace GkhImport.OneS.OneS77.DataTypes
{
    public abstract class OneS_AggregateType
    {
        public abstract string AggregateTypeName { get; }
        public object COMObject;
        public object COMMetaDataObject;
    }
}
