/*
 * Runs asynchronous initialization steps that can be abandoned. Once Dispose cancels the shared
 * token, a pending InitializeAsync call disposes the object it was initializing, and later calls
 * skip their work. The generic overload returns default(T) whenever it was cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
    public class SafeInitializer : IDisposable
    {
	    public CancellationToken Token { get; }

	    private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
		private bool _isDisposed;

    	public SafeInitializer()
    	{
			Token = _cancellationTokenSource.Token;
    	}

	    public async Task InitializeAsync(IDisposable disposableObject, Func<Task> funcInitialize)
		{
			if (_cancellationTokenSource.IsCancellationRequested)
			{
				return;
			}

			try
			{
				await funcInitialize();
				// Cancellation during the await is only noticed here, after funcInitialize has
				// finished, and it then leads to disposableObject being disposed.
				_cancellationTokenSource.Token.ThrowIfCancellationRequested();
			}
			catch (OperationCanceledException)
			{
				disposableObject.Dispose();
			}
		}

		public async Task<T> InitializeAsync<T>(IDisposable disposableObject, Func<Task<T>> funcInitialize)
		{
			var result = default(T);

			if (_cancellationTokenSource.IsCancellationRequested)
			{
				return result;
			}

			try
			{
				result = await funcInitialize().WithCancellation(_cancellationTokenSource.Token);
			}
			catch (OperationCanceledException)
			{
				disposableObject.Dispose();
			}

			return result;
		}

		public void Dispose()
	    {
		    if (_isDisposed)
		    {
			    return;
		    }

		    _cancellationTokenSource.Cancel();
			_isDisposed = true;
	    }
    }
}
