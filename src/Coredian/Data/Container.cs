/*
 * Holds a tree of string values and child containers, built from json text by FromJson and written
 * back by GetJsonValue. Each value is wrapped in a SmartProperty whose change, like any AddValue
 * or AddContainer, raises this container's objectChanged. Changes inside a child container do not
 * reach the parent's event. Paths such as "a/b" are resolved through the child containers by
 * GetContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Coredian.Data
{
	/// <summary>
	/// This class represents a json-configuration container: keyed string values and keyed child
	/// containers. A json array is kept as a container keyed "0", "1", ...
	/// </summary>
	public class Container : IContainer
	{
		Dictionary<string, SmartProperty<string>> values = new Dictionary<string, SmartProperty<string>>();
		Dictionary<string, IContainer> containers = new Dictionary<string, IContainer>();
		/// <summary>
		/// Set only by FromJson for a json array; it makes GetJsonValue write brackets and order
		/// elements by their numeric keys.
		/// </summary>
		bool isArray;

		public event Action objectChanged;

		public Dictionary<string, SmartProperty<string>> Values
		{
			get
			{
				return values;
			}
		}

		public Dictionary<string, IContainer> Containers
		{
			get
			{
				return containers;
			}
		}

		/// <summary>
		/// This method builds a container tree from json text whose root is an object.
		/// </summary>
		public static Container FromJson(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
			{
				return FromJson(document.RootElement);
			}
		}

		static Container FromJson(JsonElement element)
		{
			Container container = new Container();
			IEnumerable<KeyValuePair<string, JsonElement>> children;
			if (element.ValueKind == JsonValueKind.Array)
			{
				container.isArray = true;
				// Array elements are keyed by their index, so [5,"x"] gives "0" holding "5" and
				// "1" holding "x".
				children = element.EnumerateArray().Select((x, i) => new KeyValuePair<string, JsonElement>(i.ToString(), x));
			}
			else
			{
				children = element.EnumerateObject().Select(x => new KeyValuePair<string, JsonElement>(x.Name, x.Value));
			}

			foreach (KeyValuePair<string, JsonElement> child in children)
			{
				switch (child.Value.ValueKind)
				{
				case JsonValueKind.Object:
				case JsonValueKind.Array:
					container.AddContainer(child.Key, FromJson(child.Value));
					break;
				case JsonValueKind.String:
					container.AddValue(child.Key, child.Value.GetString());
					break;
				case JsonValueKind.Null:
					container.AddValue(child.Key, null);
					break;
				// Numbers and booleans keep their raw json text, so 1.50 stays "1.50" and true
				// becomes "true".
				default:
					container.AddValue(child.Key, child.Value.GetRawText());
					break;
				}
			}
			return container;
		}

		public void AddValue(string key, string value)
		{
			SmartProperty<string> property = new SmartProperty<string>(value);
			property.valueChanged += x => NotifyChanged();
			// A repeated key replaces the earlier property. The same key may also exist among the
			// containers, because the two dictionaries are separate.
			values[key] = property;
			NotifyChanged();
		}

		public void AddContainer(string key, IContainer container)
		{
			containers[key] = container;
			NotifyChanged();
		}

		public SmartProperty<string> GetValue(string key)
		{
			SmartProperty<string> property;
			values.TryGetValue(key, out property);
			return property;
		}

		public SmartProperty<string> GetValue(string key, string defaultValue)
		{
			SmartProperty<string> property;
			if (!values.TryGetValue(key, out property))
			{
				// The default property is neither stored nor watched, so setting its Value changes
				// nothing in the container.
				property = new SmartProperty<string>(defaultValue);
			}
			return property;
		}

		/// <summary>
		/// This method gets the container at a key or at an "a/b" path of keys; null if there is none.
		/// </summary>
		public IContainer GetContainer(string key)
		{
			IContainer container = this;
			foreach (string part in key.Split(new string[] { Constants.configTreeSeparatorChar }, StringSplitOptions.None))
			{
				// A part that is missing, including an empty part from a doubled separator, ends
				// the walk with null.
				if (container == null || !container.ContainsContainer(part))
				{
					return null;
				}
				container = container.Containers[part];
			}
			return container;
		}

		public bool ContainsElement(string key)
		{
			return ContainsValue(key) || ContainsContainer(key);
		}

		public bool ContainsValue(string key)
		{
			return values.ContainsKey(key);
		}

		public bool ContainsContainer(string key)
		{
			return containers.ContainsKey(key);
		}

		/// <summary>
		/// This method writes the container as json; values are written as json strings.
		/// </summary>
		public string GetJsonValue()
		{
			// Values come before containers, so for an object that mixes both, the parsed key
			// order is not kept. Since values are serialized as strings, a parsed 5 is written as
			// "5".
			IEnumerable<KeyValuePair<string, string>> elements = values
				.Select(x => new KeyValuePair<string, string>(x.Key, x.Value.Value == null ? "null" : System.Text.Json.JsonSerializer.Serialize(x.Value.Value)))
				.Concat(containers.Select(x => new KeyValuePair<string, string>(x.Key, x.Value.GetJsonValue())));
			if (isArray)
			{
				// Each key must parse as an int. A non-numeric key added to an array container
				// makes this throw.
				return "[" + string.Join(",", elements.OrderBy(x => int.Parse(x.Key)).Select(x => x.Value)) + "]";
			}
			return "{" + string.Join(",", elements.Select(x => System.Text.Json.JsonSerializer.Serialize(x.Key) + ":" + x.Value)) + "}";
		}

		void NotifyChanged()
		{
			if (objectChanged != null)
			{
				objectChanged();
			}
		}
	}
}
