using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Coredian.Utils
{
	/// <summary>
	/// This class holds reflection helpers.
	/// </summary>
	public static class ReflectionUtility
	{
		/// <summary>
		/// This method creates an object of the type with the given full name (else simple name),
		/// searched in the loaded assemblies; null if there is no such type.
		/// </summary>
		public static object CreateInstance(string typeName)
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			Type type = assemblies.Select(x => x.GetType(typeName)).FirstOrDefault(x => x != null)
				?? assemblies.SelectMany(x => x.GetTypes()).FirstOrDefault(x => x.Name == typeName);
			return type != null ? Activator.CreateInstance(type) : null;
		}
	}
}
