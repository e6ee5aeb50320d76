using System;
using System.Linq;
using UnityEngine;

namespace Coredian.Utils
{
	/// <summary>
	/// This class holds reflection helpers.
	/// </summary>
	public static class ReflectionUtility
	{
		/// <summary>
		/// This method creates an object of the type with the given full name, searched in the loaded
		/// assemblies; null if there is no such type.
		/// </summary>
		public static object CreateInstance(string typeName)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(typeName)).FirstOrDefault(x => x != null);
			return type != null ? Activator.CreateInstance(type) : null;
		}
	}
}
