using System.Collections.Generic;
using UnityEngine;

namespace Coredian.Data
{
	/// <summary>
	/// This interface represents container json-configuration.
	/// Container can contain key-values and keyed containers.
	/// </summary>
	public interface IContainer : IContentUpdateNotifier
	{
		/// <summary>
		/// Container values.
		/// </summary>
		Dictionary<string, SmartProperty<string>> Values {get;}

		/// <summary>
		/// Container children.
		/// </summary>
		Dictionary<string, IContainer> Containers {get;}

		/// <summary>
		/// This method adds new value to container.
		/// </summary>
		/// <param name="key">Value key.</param>
		/// <param name="value">Value.</param>
		void AddValue( string key, string value );

		/// <summary>
		/// This method adds new container to container.
		/// </summary>
		/// <param name="key">Container key.</param>
		/// <param name="container">Container.</param>
		void AddContainer( string key, IContainer container );

		/// <summary>
		/// This method gets value from container.
		/// </summary>
		/// <param name="key">Value key.</param>
		/// @return Value.
		SmartProperty<string> GetValue( string key );

		/// <summary>
		/// This method gets value from container using given or default value.
		/// </summary>
		/// <param name="key">Value key.</param>
		/// <param name="defaultValue">Default value.</param>
		/// @return Value.
		SmartProperty<string> GetValue( string key, string defaultValue );

		/// <summary>
		/// This method gets container from container.
		/// </summary>
		/// <param name="key">Container key.</param>
		IContainer GetContainer( string key );

		/// <summary>
		/// This method looks for container element by key.
		/// </summary>
		/// <param name="key">Element key.</param>
		/// @return true if this is a value or container, false - otherwise.
		bool ContainsElement( string key );

		/// <summary>
		/// This method looks for value by key.
		/// </summary>
		/// <param name="key">Value key.</param>
		/// @return true if this is a value, false - otherwise.
		bool ContainsValue( string key );

		/// <summary>
		/// This method looks for container by key.
		/// </summary>
		/// <param name="key">Container key.</param>
		/// @return true if this is a container, false - otherwise.
		bool ContainsContainer( string key );

		/// <summary>
		/// This method keeps json value based on container attributes.
		/// </summary>
		string GetJsonValue();
	}
}
