using System;
using UnityEngine;
using Coredian.Async;

namespace Coredian.Data.Storage
{
	/// <summary>
	/// This interface represents data resource storage.
	/// </summary>
	public interface IStorage
	{
		/// <summary>
		/// This method intializes storage instance.
		/// </summary>
		void Initialize();

		/// <summary>
		/// This method gets text resource.
		/// </summary>
		/// <param name="resourcePath">Resource path.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @return Operation state.
		IAsyncTaskState GetTextResource(string resourcePath, GetResourceCallBack<string> operationFinished = null);

		/// <summary>
		/// This method gets text resource.
		/// </summary>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @return Operation state.
		IAsyncTaskState GetTextResource(IResourceInfo resourceInfo, GetResourceCallBack<string> operationFinished = null);

		/// <summary>
		/// This method gets texture resource.
		/// </summary>
		/// <param name="resourcePath">Texture resource path.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetTextureResource(string resourcePath, GetResourceCallBack<Texture2D> operationFinished = null);

		/// <summary>
		/// This method gets texture resource.
		/// </summary>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetTextureResource(IResourceInfo resourceInfo, GetResourceCallBack<Texture2D> operationFinished = null);

		/// <summary>
		/// This method gets binary resource.
		/// </summary>
		/// <param name="resourcePath">Binary resource path.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetBinaryResource(string resourcePath, GetResourceCallBack<byte[]> operationFinished = null);

		/// <summary>
		/// This method gets binary resource.
		/// </summary>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetBinaryResource(IResourceInfo resourceInfo, GetResourceCallBack<byte[]> operationFinished = null);

		/// <summary>
		/// This method gets asset bundle resource.
		/// </summary>
		/// <typeparam name="T">Resource type.</typeparam>
		/// <param name="resourcePath">Bundle resource path.</param>
		/// <param name="resourceName">Name of resource to load.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetAssetResource<T>(string resourcePath, string resourceName, GetResourceCallBack<T> operationFinished = null) where T : UnityEngine.Object;

		/// <summary>
		/// This method gets asset bundle resource.
		/// </summary>
		/// <typeparam name="T">Resource type.</typeparam>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetAssetResource<T>(IResourceInfo resourceInfo, GetResourceCallBack<T> operationFinished = null) where T : UnityEngine.Object;

		/// <summary>
		/// This method gets asset bundle resource.
		/// </summary>
		/// <typeparam name="T">Resource type.</typeparam>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="unloadBundleAfterFinish">If true then unloads the bundle after loading finishes.</param>
		/// <param name="operationFinished">Loading finished callback.</param>
		/// @returns Operation state.
		IAsyncTaskState GetAssetResource<T>(IResourceInfo resourceInfo, bool unloadBundleAfterFinish = false, GetResourceCallBack<T> operationFinished = null) where T : UnityEngine.Object;

		/// <summary>
		/// This method unloads asset bundle.
		/// </summary>
		/// <param name="budleResourcePath">Bundle resource path to unload.</param>
		/// <param name="unloadAllLoadedObjects"> If true then destroys all instances of objects previously loaded from the bundle.</param>
		void UnloadAssetBundle(string budleResourcePath, bool unloadAllLoadedObjects = false);

		/// <summary>
		/// This method gets local config.
		/// </summary>
		/// @returns Local config data.
		string GetLocalConfig();

		/// <summary>
		/// This method caches resource using data from given resource information.
		/// </summary>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="data">Resource data.</param>
		/// <param name="cachingFinished">Caching finished callback.</param>
		void CacheResource(IResourceInfo resourceInfo, string data, Action cachingFinished = null);

		/// <summary>
		/// This method caches resource using data from given resource information.
		/// </summary>
		/// <param name="resourceInfo">Resource information.</param>
		/// <param name="data">Resource data.</param>
		/// <param name="cachingFinished">Caching finished callback.</param>
		void CacheResource(IResourceInfo resourceInfo, byte[] data, Action cachingFinished = null);
	}
}
