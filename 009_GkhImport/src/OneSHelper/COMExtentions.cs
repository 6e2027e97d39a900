/*
 * Extension methods that late-bind to COM objects through reflection. The CallMethod overloads
 * invoke a named method with zero, one or many arguments, and CallMember reads a named property
 * and casts it to T. Both paths first reject objects whose runtime type name lacks "ComObject",
 * and only property reads are retried on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;

namespace GkhImport.OneSHelper
{
    public static class COMExtentions
    {
        /// <summary>
        /// Returns a new empty array on each access, used when a call has no arguments.
        /// </summary>
        static object[] EmptyObjectParams
        {
            get
            {
                return new object[] { };
            }
        }

        public static object CallMethod(this object COMObject, string methodName, params object[] parms)
        {
            return InvokeMethod(methodName, COMObject, parms.ToList(), BindingFlags.Public | BindingFlags.InvokeMethod);
        }

        /// <summary>
        /// Overload resolution picks this form for a single non-string argument and the string form
        /// for a string, so a single value is passed as one argument.
        /// </summary>
        public static object CallMethod(this object COMObject, string methodName, object parms)
        {
            return InvokeMethod(methodName, COMObject, new List<object>{ parms }, BindingFlags.Public | BindingFlags.InvokeMethod);
        }

        public static object CallMethod(this object COMObject, string methodName)
        {
            return InvokeMethod(methodName, COMObject, null, BindingFlags.Public | BindingFlags.InvokeMethod);
        }

        public static object CallMethod(this object COMObject, string methodName, string stringParametr)
        {
            return InvokeMethod(methodName, COMObject, new List<object> { stringParametr }, BindingFlags.Public | BindingFlags.InvokeMethod);
        }

        public static T CallMember<T>(this object COMObject, string memberName)
        {
            return InvokeMember<T>(memberName, COMObject, BindingFlags.Public | BindingFlags.GetProperty);
        }


        /// <summary>  
        /// Invokes a method on a COM Object  
        /// </summary>  
        /// <param name="name">Method name</param>  
        /// <param name="targetObject">COM Object (obtained via Marshal.GetActiveObject() or similar)</param>  
        /// <param name="parameters">Method parameters (null if no parameters)</param>  
        /// <param name="flags">BindingFlags, such as BindingFlags.InvokeMethod or BindingFlags.GetProperty, BindingFlags.SetProperty.  
        /// Public | InvokeMethod is the most common for calling methods.  
        /// Use GetProperty to retrieve a property value  
        /// Use SetProperty to set a property value</param>  
        /// <returns>An object - cast to proper type - may be null</returns>  
        private static object InvokeMethod(string name, object targetObject,
                    List<object> parameters = null,
                    BindingFlags flags = BindingFlags.Public | BindingFlags.InvokeMethod)
        {
            // Runtime-callable wrappers have the runtime type System.__ComObject, so this name
            // test tells them apart from ordinary .NET objects.
            if (!targetObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            object result = null;
                // Instance is added to the caller's flags, and a null parameter list becomes an
                // empty argument array. There is no retry here, so a failing call throws at once.
                result = targetObject.GetType().InvokeMember(name,
                        flags | BindingFlags.Instance,
                        null,
                        targetObject,
                        parameters == null ? EmptyObjectParams : parameters.ToArray());
            return result;
        }

        private static T InvokeMember<T>(string name, object targetObject,
                BindingFlags flags = BindingFlags.Public | BindingFlags.GetProperty)
        {
            if (!targetObject.GetType().Name.Contains("ComObject"))
                throw new Exception("Переменная не является COM объектом");
            object result = null;
            // Retries the property read. A failure on attempt 0, 1 or 2 waits 4 seconds, and a
            // fourth failure rethrows, so there are at most four tries and 12 seconds of waiting.
            for (int i = 0; ; i++)
            {
                try
                {
                    result = targetObject.GetType().InvokeMember(name,
                        flags | BindingFlags.Instance,
                        null,
                        targetObject,
                        EmptyObjectParams);
                }
                catch (Exception e)
                {
                    if (i > 2) throw e;
                    Thread.Sleep(4000);
                    continue;
                }
                break;
            }
            // This is a plain unbox or reference cast, so for a value type T the returned value
            // must be exactly that type, and a null result throws.
            return (T)result;
        }
    }
}
