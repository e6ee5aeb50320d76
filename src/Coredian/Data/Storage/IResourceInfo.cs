using System;
using UnityEngine;

namespace Coredian.Data.Storage
{
	/// <summary>
	/// This interface represents resource information.
	/// </summary>
	public interface IResourceInfo
	{
		/// <summary>
		/// This property stores resource path.
		/// </summary>
		string Path { get; }

		/// <summary>
		/// This property stores asset resource name.
		/// </summary>
		string AssetName { get; }

		/// <summary>
		/// This property stores resource type.
		/// </summary>
		ResourceType Type { get; }

		/// <summary>
		/// This property stores cached resource expiration time in days.
		/// </summary>
		float CacheExpirationTimeDays { get; }

		/// <summary>
		/// This property stores cached resource version.
		/// </summary>
		int Version { get; }
	}
}
