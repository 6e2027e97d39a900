using System.Collections.Generic;

namespace XmlRpc
{
	/// <summary>
	/// XML-RPC method call: the method name and its parameters in order.
	/// </summary>
	public class XmlRpcRequest
	{
		internal List<object> Params = new List<object>();

		public string MethodName { get; set; }

		/// <summary>
		/// Adds the next parameter: int, string, an array of them or null (sent as nil).
		/// </summary>
		public void AddParams(object value)
		{
			Params.Add(value);
		}
	}
}
