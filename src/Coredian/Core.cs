using System;
using System.Collections.Generic;
using UnityEngine;
using Coredian.Data;
using Coredian.Diagnostics;
using Coredian.Logger;
using Coredian.Utils;

namespace Coredian
{
	/// <summary>
	/// This class gives access to the Core modules. A module is created on its first use from the type
	/// named in config at its interface's ModuleTypeKey (else the key's default type name), after the
	/// modules its ModuleRequiredAttrribute lists, and is then initialized.
	/// </summary>
	public static class Core
	{
		static Dictionary<Type, ICoreModule> modules = new Dictionary<Type, ICoreModule>();

		/// <summary>
		/// This property represents data Core module.
		/// </summary>
		public static IData Data
		{
			get
			{
				return GetModule<IData>();
			}
		}

		/// <summary>
		/// This property represents exceptions diagnostics Core module.
		/// </summary>
		public static IExceptions Exceptions
		{
			get
			{
				return GetModule<IExceptions>();
			}
		}

		/// <summary>
		/// This property represents logger Core module.
		/// </summary>
		public static ILog Log
		{
			get
			{
				return GetModule<ILog>();
			}
		}

		/// <summary>
		/// This property represents save Core module.
		/// </summary>
		public static Coredian.Save.ISave Save
		{
			get
			{
				return GetModule<Coredian.Save.ISave>();
			}
		}

		/// <summary>
		/// This method gets the module of the given module interface, creating it on first use.
		/// </summary>
		public static T GetModule<T>() where T : ICoreModule
		{
			return (T)GetModule(typeof(T));
		}

		static ICoreModule GetModule(Type moduleInterface)
		{
			ICoreModule module;
			if (modules.TryGetValue(moduleInterface, out module))
			{
				return module;
			}

			ModuleRequiredAttrributeAttribute required = Attribute.GetCustomAttribute(moduleInterface, typeof(ModuleRequiredAttrributeAttribute)) as ModuleRequiredAttrributeAttribute;
			if (required != null)
			{
				foreach (Type requiredModule in required.RequiredModules)
				{
					GetModule(requiredModule);
				}
			}

			ModuleTypeKeyAttribute typeKey = (ModuleTypeKeyAttribute)Attribute.GetCustomAttribute(moduleInterface, typeof(ModuleTypeKeyAttribute));
			string typeName = typeKey.DefaultTypeName;
			// The data module holds the config, so its own type can only be the default one.
			if (moduleInterface != typeof(IData))
			{
				typeName = ConfigValue(typeKey.ConfigKey, typeName);
			}

			module = ReflectionUtility.CreateInstance(typeName) as ICoreModule;
			module.Initialize();
			modules[moduleInterface] = module;
			return module;
		}

		/// <summary>
		/// Reads the config value at an "a/b/name" path, or gives the default value.
		/// </summary>
		static string ConfigValue(string path, string defaultValue)
		{
			int separator = path.LastIndexOf(Constants.configTreeSeparatorChar);
			IContainer container = separator < 0 ? Data.Config : Data.Config.GetContainer(path.Substring(0, separator));
			string key = path.Substring(separator + 1);
			if (container == null || !container.ContainsValue(key))
			{
				return defaultValue;
			}
			return container.GetValue(key).Value;
		}
	}
}
