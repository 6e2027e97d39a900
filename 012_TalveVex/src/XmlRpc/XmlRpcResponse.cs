using System;
using System.Collections.Generic;
using System.Globalization;

namespace XmlRpc
{
	/// <summary>
	/// Result of an XML-RPC call: a value, or a fault with its code and text.
	/// </summary>
	public class XmlRpcResponse
	{
		internal object Value;
		internal bool Fault;
		internal int FaultCode;
		internal string FaultString;

		public bool IsFault()
		{
			return Fault;
		}

		public string GetString()
		{
			return Convert.ToString(GetValue(), CultureInfo.InvariantCulture);
		}

		public int GetInt()
		{
			return Convert.ToInt32(GetValue(), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// An array of structs as a list of T: each struct member goes to the public field of the same name.
		/// </summary>
		public List<T> GetObject<T>()
		{
			var result = new List<T>();
			foreach (Dictionary<string, object> row in (List<object>)GetValue())
			{
				object item = Activator.CreateInstance<T>();
				foreach (var member in row)
				{
					var field = typeof(T).GetField(member.Key);
					if (field != null)
						field.SetValue(item, ConvertTo(member.Value, field.FieldType));
				}
				result.Add((T)item);
			}
			return result;
		}

		object GetValue()
		{
			if (Fault)
				throw new Exception(string.Format("Ошибка XML-RPC {0}: {1}", FaultCode, FaultString));
			return Value;
		}

		static object ConvertTo(object value, Type fieldType)
		{
			if (value == null)
				return null;
			var type = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
			return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
