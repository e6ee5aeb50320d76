using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Coredian.Data.Serialization
{
	/// <summary>
	/// This class fills objects from configuration containers: each public field takes the value or
	/// container of its own name (bool, int, float, string, enums, arrays, lists and nested objects).
	/// Fields missing from the container keep their initial values.
	/// </summary>
	public class JsonSerializer
	{
		public static readonly JsonSerializer instance = new JsonSerializer();

		/// <summary>
		/// This method creates an object of the given type and fills its public fields from the container.
		/// </summary>
		public object Deserialize(Type type, IContainer container)
		{
			object result = Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (container.ContainsValue(field.Name))
				{
					field.SetValue(result, ConvertValue(field.FieldType, container.GetValue(field.Name).Value));
				}
				else if (container.ContainsContainer(field.Name))
				{
					field.SetValue(result, ConvertContainer(field.FieldType, container.GetContainer(field.Name)));
				}
			}
			return result;
		}

		object ConvertValue(Type type, string value)
		{
			if (value == null || type == typeof(string))
			{
				return value;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, value, true);
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Arrays and lists take the container's elements keyed "0", "1", ...; other types are nested objects.
		/// </summary>
		object ConvertContainer(Type type, IContainer container)
		{
			Type elementType = type.IsArray ? type.GetElementType() : (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null);
			if (elementType == null)
			{
				return Deserialize(type, container);
			}

			IList elements = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
			IEnumerable<string> keys = container.Values.Keys.Concat(container.Containers.Keys).OrderBy(x => int.Parse(x));
			foreach (string key in keys)
			{
				elements.Add(container.ContainsValue(key) ? ConvertValue(elementType, container.GetValue(key).Value) : ConvertContainer(elementType, container.GetContainer(key)));
			}
			if (type.IsArray)
			{
				Array array = Array.CreateInstance(elementType, elements.Count);
				elements.CopyTo(array, 0);
				return array;
			}
			return elements;
		}
	}
}
