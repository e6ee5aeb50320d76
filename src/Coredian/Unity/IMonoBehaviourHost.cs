using System;
using UnityEngine;
using Coredian.Data.Serialization;
using System.Collections;
using Coredian.Data;

namespace Coredian.Unity
{
    /// <summary>
	/// This interface is used to keep MonoBehaviour instance for host purposes.
    /// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "monoBehaviourHostModuleType", "Coredian.Unity.MonoBehaviourHost")]
	[ModuleRequiredAttrribute(typeof(IData))]
	public interface IMonoBehaviourHost : ICoreModule
    {
		/// <summary>
		/// This event provides application pause states.
		/// </summary>
		event Action<bool> onApplicationPause;

		/// <summary>
		/// This event is called when the application is quiting.
		/// </summary>
		event Action onApplicationQuit;

		/// <summary>
		/// This method starts and runs couroutine attached to a host.
		/// </summary>
		/// <param name="coroutineEnumerator"> Coroutine enumerator.</param>
		Coroutine StartCoroutine(IEnumerator coroutineEnumerator);

		/// <summary>
		/// This method starts and runs couroutine and calls callback method after coroutine finished.
		/// This method will call callback method after any quit or exception.
		/// </summary>
		/// <param name="coroutineEnumerator"> Coroutine enumerator.</param>
		/// <param name="callback"> Callback that will be called after coroutine will be finished.</param>
		Coroutine StartCoroutine(IEnumerator coroutineEnumerator, Action<IEnumerator> callback);

		/// <summary>
		/// This method stops coroutine attached to host.
		/// </summary>
		/// <param name="coroutineEnumerator"> Coroutine enumerator.</param>
		void StopCoroutine(IEnumerator coroutineEnumerator);
	}
}
