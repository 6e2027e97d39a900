/*
 * Common base for attribute wrappers: a display type name plus the wrapped value.
 */
namespace GkhImport.OneS.DataTypes.Attributes
{
    public abstract class OneS_AttributeBASE
    {
        public abstract string AggregateTypeName { get; }
        public object COMObject;
    }
}
