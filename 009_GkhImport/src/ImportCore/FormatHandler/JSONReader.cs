/*
 * Parses JSON text with Newtonsoft.Json into a lightweight JsonNode tree, then empties the parsed
 * JObject so only the tree is kept. parseNode walks the tokens recursively: objects become
 * Container nodes, arrays become Array nodes and scalars become Value nodes holding text. AddChild
 * links each child to its parent. Children are found by name or by position, and Dispose clears
 * the tree from the root down.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GkhImport.OneS;
using Newtonsoft.Json;

namespace GkhImport.ImportCore.FormatHandler
{
	class JSONReader : IDisposable
	{
		public JsonNode MainNode { get; set; }


		public JSONReader(string jsoncontent)
		{
            JObject jObject = JObject.Parse(jsoncontent);
			
			// The root is a Container with no name.
			MainNode = parseNode(jObject);
            jObject.RemoveAll();
            jObject = null;
		}

		/// <summary>
		/// Property pairs from a JObject arrive as KeyValuePair entries and are named after their
		/// key. Array items arrive as JObject, JArray or JValue entries and have no name.
		/// </summary>
		private JsonNode parseNode(object itemObject)
		{
			JsonNode retNode = new JsonNode();
			if (itemObject is KeyValuePair<string,JToken>)
			{
				KeyValuePair<string, JToken> o = (KeyValuePair<string, JToken>)itemObject;
				retNode.Name = o.Key;
				if (o.Value.Type == JTokenType.Array)
				{
					retNode.Type = JsonNodeType.Array;
					foreach (var item in o.Value)
					{
						JsonNode _o = parseNode(item);
						retNode.AddChild(_o);
					}			
				}
				else if (o.Value.Type == JTokenType.Object)
				{
					retNode.Type = JsonNodeType.Container;
					// Iterating an object token yields JProperty children, and the JProperty
					// branch turns each one back into a KeyValuePair entry.
					foreach (var item in o.Value)
					{
						JsonNode _o = parseNode(item);
						retNode.AddChild(_o);
					}
				}
				else //Value
				{
					retNode.Type = JsonNodeType.Value;
					retNode.Name = o.Key;
					// Scalars, including numbers and booleans, are stored as their string form.
					retNode.Value = parseText(o.Value.ToString());
				}
			}
			else if (itemObject is JObject)
			{
				JObject o = (JObject)itemObject;
			   
				retNode.Type = JsonNodeType.Container;
				// Enumerating a JObject directly yields KeyValuePair entries, which the first
				// branch handles.
				foreach (var item in o)
				{
					JsonNode _o = parseNode(item);
					retNode.AddChild(_o); 
				}
			}
			else if (itemObject is JProperty)
			{
				JProperty o = (JProperty)itemObject;
				return parseNode(new KeyValuePair<string, JToken>(o.Name, o.Value));
			}
			else if (itemObject is JValue)
			{
				JValue o = (JValue)itemObject;
				retNode.Type = JsonNodeType.Value;
				// A JSON null value makes o.Value null here, and it is then kept as an empty string.
				retNode.Value = parseText(Convert.ToString(o.Value));
			}
			else if (itemObject is JArray)
			{
				// An array nested inside an array, for example the rings of a nested geometry.
				retNode.Type = JsonNodeType.Array;
				foreach (var item in (JArray)itemObject)
				{
					JsonNode _o = parseNode(item);
					retNode.AddChild(_o);
				}
			}
			else
			{
                // Any other token kind stops the whole parse.
                throw new Exception("JSON парсер не до конца доделан");
			}
			return retNode;
		}

        private static string parseText(string text)
        {
            // Only the &quot; entity is turned back into a double quote; all other text is
            // returned unchanged.
            text = text.Replace("&quot;", "\"");
            return text;
        }

		public JsonNode this[string name]
		{
			get 
			{
				// Searches only the root's direct children.
				return MainNode.Childs[name];
			}
		}

		public JsonNode this[int index]
		{
			get { return MainNode.Childs[index]; }
		}

		public void Dispose()
		{
			MainNode.Dispose();
		}
	}

	class JsonNode : IEnumerable<JsonNode>, IDisposable
	{
		public string Name { get; set; }
		public string Value { get; set; }
		public JsonNodeType Type { get; set; }
		public JsonNodeCollection Childs { get; set; }
		public JsonNode Parent { get; set; }

		public JsonNode this[string name]
		{
			get { return Childs[name]; }
		}
		public JsonNode this[int index]
		{
			get { return Childs[index]; }
		}

		/// <summary>
		/// Sets the back-link, so every node built by parseNode gets its Parent.
		/// </summary>
		internal void AddChild(JsonNode node)
		{
			node.Parent = this;
			Childs.Add(node);
		}

		public JsonNode()
		{
			Childs = new JsonNodeCollection();
		}

		/// <summary>
		/// Arrays show as [Name] and containers as {Name}, or with ... when they have no name;
		/// values show as 'Name': 'Value'.
		/// </summary>
		public override string ToString()
		{
			if (Type == JsonNodeType.Array)
			{
				if (Name != null) return "[" + Name + "]";
				else return "[...]";
			}
			else if (Type == JsonNodeType.Container)
			{
				if (Name != null) return "{" + Name + "}";
				else return "{...}";
			}
			else if (Type == JsonNodeType.Value)
			{
				return string.Format("'{0}': '{1}'", Name, Value);
			}
			else return null;
		}

		public IEnumerator<JsonNode> GetEnumerator()
		{
			return Childs.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return Childs.GetEnumerator();
		}



		/// <summary>
		/// Disposes the children recursively before emptying its own list; Parent links are left as
		/// they are.
		/// </summary>
		public void Dispose()
		{
			Name = null;
			Value = null;
			for (int i = 0; i < Childs.Count; i++)
			{
				Childs[i].Dispose();
			}
			Childs.Clear();
		}
	}

	class JsonNodeCollection : IEnumerable<JsonNode>
	{
		private List<JsonNode> _childs;


		public void Add(JsonNode value)
		{
			_childs.Add(value);
		}

		public void Clear()
		{
			_childs.Clear();
		}

		public int Count
		{
			get { return _childs.Count; }
		}

		/// <summary>
		/// Linear scan that returns the first child whose Name matches exactly, or null if none
		/// does, so a duplicate key resolves to its first occurrence.
		/// </summary>
		public JsonNode this[string name]
		{
			get
			{
				for(int i=0;i<_childs.Count;i++)
					if (_childs[i].Name == name) return _childs[i];
				return null;
			}
		}

		/// <summary>
		/// An index out of range throws from the underlying List.
		/// </summary>
		public JsonNode this[int index]
		{
			get
			{
				return _childs[index];
			}
		}


		public JsonNodeCollection()
		{
			_childs = new List<JsonNode>();
		}

		public override string ToString()
		{
			return "Childs: " + Count;
		}

		public IEnumerator<JsonNode> GetEnumerator()
		{
			return (IEnumerator<JsonNode>)_childs.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return (System.Collections.IEnumerator)_childs.GetEnumerator();
		}
    }
}
