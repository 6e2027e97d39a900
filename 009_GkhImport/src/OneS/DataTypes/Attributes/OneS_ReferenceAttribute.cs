/*
 * Wraps a catalog reference COM object, exposing code, description, parent and owner as late-bound
 * reads, and turns named attributes into typed wrappers.
 */
using System;

using GkhImport.OneSHelper;

namespace GkhImport.OneS.DataTypes.Attributes
{
    public class OneS_ReferenceAttribute : OneS_AttributeBASE
    {
        public override string AggregateTypeName => "Справочник";

        public string Code => COMObject.CallMember<string>("Code");

        public string Description => COMObject.CallMember<string>("Description");

        /// <summary>
        /// Parent and Owner build a new wrapper on each access; nothing is cached.
        /// </summary>
        public OneS_ReferenceAttribute Parent =>
            new OneS_ReferenceAttribute(COMObject.CallMember<object>("Parent"));

        public OneS_ReferenceAttribute Owner =>
            new OneS_ReferenceAttribute(COMObject.CallMember<object>("Owner"));

        public OneS_ReferenceAttribute(object COMObject)
        {
            this.COMObject = COMObject;
        }

        /// <summary>
        /// T must derive from OneS_AttributeBASE and have a public constructor taking one object,
        /// which receives the raw GetAttrib result; any other T throws.
        /// </summary>
        internal T GetAttrib<T>(string v)
        {
            if (typeof(T).IsSubclassOf(typeof(OneS_AttributeBASE)))
            {
                return ((T)Activator.CreateInstance(typeof(T), COMObject.CallMethod("GetAttrib", v)));
            }
            else
            {
                throw new Exception("Неверный тип");
            }
        }
    }
}
