namespace Slots.Common.Helpers
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using XLog;

    public static class TaskHelpers
    {
        private static Logger Log = LogManager.Default.GetLogger("TaskHelpers");

        public static Task Run(Action action, CancellationToken closeToken = default(CancellationToken))
        {
            return Task.Run(action, closeToken);
        }

	    /// <summary>
	    /// Awaits a specified number of milliseconds.
	    /// In this method we should encapsulate Task.WhenAny just in case 
	    /// we change the TimeOut implementation. 
	    /// </summary>
	    public static Task AwaitWithTimeout(this Task task, int timeout)
	    {
		    return Task.WhenAny(task, Task.Delay(timeout));
	    }
	    
	    /// <summary>
	    /// Awaits a specified number of milliseconds.
	    /// In this method we should encapsulate Task.WhenAny just in case 
	    /// we change the TimeOut implementation. 
	    /// </summary>
	    public static async Task<bool> TryAwaitWithTimeout(this Task task, int timeout)
	    {
		    return (await Task.WhenAny(task, Task.Delay(timeout)) == task);
	    }

	    /// <summary>
	    /// Awaits a specified number of milliseconds.
	    /// In this method we should encapsulate Task.WhenAny just in case 
	    /// we change the TimeOut implementation. 
	    /// </summary>
	    public static async Task<bool> TryAwaitWithTimeout<T>(this Task<T> task, int timeout)
	    {
		    return (await Task.WhenAny(task, Task.Delay(timeout)) == task);
	    }
	    
	    public static async Task<T> WithCancellation<T>(this Task<T> task, CancellationToken ct = default)
	    {
		    var result = await task;
		    ct.ThrowIfCancellationRequested();
		    return result;
	    }

	    
	    public static async Task WithCancellation(this Task task, CancellationToken ct = default)
	    {
		    await task;
		    ct.ThrowIfCancellationRequested();
	    }

	    // Helper method to convert task of particular type to a base object task
		// This is needed to preserve exception dispatch state when awaiting
	    public static async Task<object> UpCastToObject<T>(this Task<T> task)
	    {
			return await task;
	    }

	    public static Task<T> FromEvent<T>(Action<Action<T>> subscribe, Action<Action<T>> unSubscribe)
	    {
		    return FromEvent(subscribe, unSubscribe, CancellationToken.None);
	    }
	    
	    public static async Task<T> FromEvent<T>(
		    Action<Action<T>> subscribe, 
		    Action<Action<T>> unSubscribe, 
		    CancellationToken cancellationToken)
	    {
		    var taskSource = new TaskCompletionSource<T>();
		    
		    Action<T> resultHandler = null;
		    resultHandler = result =>
		    {
			    unSubscribe(resultHandler);
			    taskSource.TrySetResult(result);
		    };
		    subscribe(resultHandler);

		    Action cancelOperation = () =>
		    {
			    var wasCancelled = taskSource.TrySetCanceled();
			    if (wasCancelled)
			    {
				    unSubscribe(resultHandler);
			    }
		    };

		    using (cancellationToken.Register(cancelOperation))
		    {
			    return await taskSource.Task;
		    }
	    }
	    
		public static async Task FromEvent(
	        Action<Action> subscribe, 
	        Action<Action> unSubscribe,
	        CancellationToken cancellationToken = default(CancellationToken))
	    {
	        var taskSource = new TaskCompletionSource<object>();
	        
	        Action resultHandler = null;
	        resultHandler = () =>
	        {
	            unSubscribe(resultHandler);
	            taskSource.TrySetResult(null);
	        };
	        subscribe(resultHandler);

	        Action cancelOperation = () =>
	        {
	            var wasCancelled = taskSource.TrySetCanceled();
	            if (wasCancelled)
	            {
	                unSubscribe(resultHandler);
	            }
	        };
	        
	        using (cancellationToken.Register(cancelOperation))
	        {
	            await taskSource.Task;
	        }
	    }
	    
	    public static async void RunAndNotWait(Func<Task> action, Logger log)
	    {
		    try
		    {
			    await Task.Run(action).ConfigureAwait(false);
		    }
		    catch (Exception e)
		    {
			    log.Error("Error RunAndNotWait", e);
		    }
	    }
	    
	    /// <summary>
	    /// Observes the task to make sure that it was run to complete
	    /// it will also log an error in case the task failed 
	    /// </summary>
	    public static void TrackError(this Task task, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null, [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = null)
	    {
		    task.ContinueWith(t =>
		    {
			    if (t.IsFaulted)
			    {
				    try
				    {
					    Log.ErrorFormat(
						    "Unobserved task failure. Caller: {0}. CallerFile {1}. stackTrace {2}.",
						    callerName,
						    callerFilePath,
						    t.Exception?.Flatten()?.ToString());
					    // Make sure the exception is observed
					    t.Exception?.Handle(_ => true);
				    }
				    catch (Exception)
				    {
				    }
			    }
		    });
	    }

	    public static async Task SafeWhenAll(params Task[] tasks)
	    {
		    var notNulls = System.Linq.Enumerable.Where(tasks, t => t != null).ToArray();
		    if (notNulls.Length > 0)
		    {
			    await Task.WhenAll(notNulls);
            }
	    }
    }
}
