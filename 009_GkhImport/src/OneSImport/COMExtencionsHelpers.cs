/*
 * Extension methods that make late-bound calls on COM objects by handing a member name, the target
 * and an argument array to Server1SV77.InvokeMethod or InvokeMember, with public invoke-method or
 * get-property binding flags. The CreateAggregateObject overloads call "CreateObject" with a name
 * built from the Description attribute of an Aggregate value, which GetDescription reads through
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using GkhImport.OneSImport.ClassModel;

namespace OneSImport
{
    public static class COMExtencionsHelpers
    {
        public static object CallMethod(this object COMObject, string methodName, params object[] parms) => Server1SV77.InvokeMethod(methodName, COMObject, parms, BindingFlags.Public | BindingFlags.InvokeMethod);

        /// <summary>
        /// Convert.ToBoolean turns the untyped COM result into a bool, and a null result becomes
        /// false.
        /// </summary>
        public static bool CallMethodBool(this object COMObject, string methodName, params object[] parms) => System.Convert.ToBoolean(Server1SV77.InvokeMethod(methodName, COMObject, parms, BindingFlags.Public | BindingFlags.InvokeMethod));

        public static object CallMethod(this object COMObject, string methodName, object parms) => Server1SV77.InvokeMethod(methodName, COMObject, new object[] { parms }, BindingFlags.Public | BindingFlags.InvokeMethod);

        /// <summary>
        /// Passes null rather than an empty array as the argument list.
        /// </summary>
        public static object CallMethod(this object COMObject, string methodName) => Server1SV77.InvokeMethod(methodName, COMObject, null, BindingFlags.Public | BindingFlags.InvokeMethod);

        public static object CallMethod(this object COMObject, string methodName, string stringParametr) => Server1SV77.InvokeMethod(methodName, COMObject, new object[] { stringParametr }, BindingFlags.Public | BindingFlags.InvokeMethod);

        public static object CreateAggregateObject(this object COMObjectServer, Aggregate type) => Server1SV77.InvokeMethod("CreateObject", COMObjectServer, new object[] { type.GetDescription() }, BindingFlags.Public | BindingFlags.InvokeMethod);

        /// <summary>
        /// The object name is the description, a dot, then name, so description "D" and name "N"
        /// give "D.N".
        /// </summary>
        public static object CreateAggregateObject(this object COMObjectServer, Aggregate type, string name) => Server1SV77.InvokeMethod("CreateObject", COMObjectServer, new object[] { type.GetDescription() + "." + name }, BindingFlags.Public | BindingFlags.InvokeMethod);

        /// <summary>
        /// GetProperty binding reads memberName as a property and returns it as T.
        /// </summary>
        public static T CallMember<T>(this object COMObject, string memberName) => Server1SV77.InvokeMember<T>(memberName, COMObject, BindingFlags.Public | BindingFlags.GetProperty);

        public static string GetDescription(this Enum value)
        {
            Type enumType = value.GetType();
            // Enum.GetName returns null for a value that matches no single member, such as an
            // undefined number, so this method then returns null.
            string name = Enum.GetName(enumType, value);
            if (name != null)
            {
                FieldInfo field = enumType.GetField(name);
                if (field != null)
                {
                    // A member without a DescriptionAttribute also ends in null.
                    if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                    {
                        return attribute.Description;
                    }
                }
            }
            return null;
        }
    }
}
