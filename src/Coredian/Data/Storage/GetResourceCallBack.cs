using UnityEngine;
using Coredian.Async;

namespace Coredian.Data.Storage
{
	/// <summary>
	/// This delegate represents storage resource loading finished callback.
	/// </summary>
	public delegate void GetResourceCallBack<T>(T resource, IAsyncTaskState state);
}
