using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Coredian.Data;
using Coredian.Unity;

namespace Coredian.Async
{
	/// <summary>
	/// This class describes thread pool interface.
	/// </summary>
	[ModuleTypeKey(Constants.coreModulesConfigPath + Constants.configTreeSeparatorChar + "asyncTaskPoolModule","Coredian.Async.CoreAsyncTaskPool")]
	[ModuleRequiredAttrribute(typeof(IData))]
	public interface IAsyncTaskPool : ICoreModule
	{
		/// <summary>
		/// This method adds new task to queue.
		/// </summary>
		/// <param name="task">Queued task.</param>
		/// <param name="callback">Task procedure callback.</param>
		/// @returns Queue asynchronous task info.
		IAsyncTaskState QueueThreadTask( Action<IThreadTask> task, Action<IAsyncTaskState> callback = null );

		/// <summary>
		/// This method adds new task to queue.
		/// </summary>
		/// <param name="task">Queued task.</param>
		/// <param name="callback">Task procedure callback.</param>
		/// <param name="parameters">Variable amount of task parameters.</param>
		/// @returns Queue asynchronous task info.
		IAsyncTaskState QueueThreadTask( Task task, Action<IAsyncTaskState> callback, params object[] parameters );

		/// <summary>
		/// This method adds new task to queue.
		/// </summary>
		/// <param name="task">Queued task.</param>
		/// <param name="callback">Task procedure callback.</param>
		/// <param name="parameters">Variable amount of coroutine task parameters.</param>
		/// @returns Queue asynchronous task info.
		IAsyncTaskState QueueCoroutineTask( TaskCoroutine task, Action<IAsyncTaskState> callback = null, params object[] parameters );
	}

	/// <summary>
	/// This delegate represents pool task.
	/// </summary>
	/// <param name="threadTask">Thread task with base pool functionality.</param>
	/// <param name="parameters">Task parameters.</param>
	public delegate void Task(IThreadTask threadTask,object[] parameters);

	/// <summary>
	/// This delegate represents pool coroutine task.
	/// </summary>
	/// <param name="asyncTask">Coroutine task with base pool functionality.</param>
	/// <param name="parameters">Task parameters.</param>
	public delegate IEnumerator TaskCoroutine(ICoroutineTask asyncTask,object[] parameters);

	/// <summary>
	/// This interface represents thread task.
	/// </summary>
	public interface IThreadTask
	{
		/// <summary>
		/// This property keeps task progress.
		/// </summary>
		float Progress {get;set;}

		/// <summary>
		/// This method indicates if task is done or not.
		/// </summary>
		bool IsDone {get;}

		/// <summary>
		/// This method keeps task result.
		/// </summary>
		object Result { get; set; }

		/// <summary>
		/// This method runs a task.
		/// </summary>
		/// <param name="task">Task to run.</param>
		/// <param name="startingParameter">Task starting parameters.</param>
		void Run( Task task, object[] startingParameter = null );
	}

	/// <summary>
	/// This interface represents coroutine task.
	/// </summary>
	public interface ICoroutineTask
	{
		/// <summary>
		/// This property keeps task progress.
		/// </summary>
		float Progress {get;set;}

		/// <summary>
		/// This method indicates if task is done or not.
		/// </summary>
		bool IsDone {get;}

		/// <summary>
		/// This method keeps task result.
		/// </summary>
		object Result { get; set; }

		/// <summary>
		/// This method runs a task.
		/// </summary>
		/// <param name="task">Task to run.</param>
		/// <param name="startingParameters">Task starting parameters.</param>
		void Run( TaskCoroutine task, object[] startingParameters );
	}

	/// <summary>
	/// This interface represents thread pool async task.
	/// </summary>
	public interface IAsyncTaskState
	{
		/// <summary>
		/// This method keeps task progress.
		/// </summary>
		float Progress {get;}

		/// <summary>
		/// This method indicates if task is done.
		/// </summary>
		bool IsDone {get;}

		/// <summary>
		/// This method keeps task result if any.
		/// </summary>
		object Result {get;}
	}
}
