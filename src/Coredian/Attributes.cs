using System;

namespace Coredian
{
	/// <summary>
	/// This attribute names, on a Core module interface, the config key that holds the module's type
	/// name and the type name used when config has none.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public class ModuleTypeKeyAttribute : Attribute
	{
		public string ConfigKey { get; private set; }
		public string DefaultTypeName { get; private set; }

		public ModuleTypeKeyAttribute(string configKey, string defaultTypeName)
		{
			ConfigKey = configKey;
			DefaultTypeName = defaultTypeName;
		}
	}

	/// <summary>
	/// This attribute lists, on a Core module interface, the modules to create before it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public class ModuleRequiredAttrributeAttribute : Attribute
	{
		public Type[] RequiredModules { get; private set; }

		public ModuleRequiredAttrributeAttribute(params Type[] requiredModules)
		{
			RequiredModules = requiredModules;
		}
	}

	/// <summary>
	/// This attribute marks a string field that holds the name of a type derived from the given type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class TypeSelectorAttribute : Attribute
	{
		public Type BaseType { get; private set; }

		public TypeSelectorAttribute(Type baseType)
		{
			BaseType = baseType;
		}
	}
}
