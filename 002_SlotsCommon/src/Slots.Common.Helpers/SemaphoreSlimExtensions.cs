/*
 * Disposes a SemaphoreSlim only once it can be taken, so any current holder finishes first.
 * EnterAndDispose takes a tagged async lock, then in a synchronous continuation releases it and
 * disposes the semaphore. If that throws, it breaks into an attached debugger.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Helpers
{
	public static class SemaphoreSlimExtensions
	{
		public static void EnterAndDispose(this SemaphoreSlim semaphore, [CallerFilePath] string filePath = "", [CallerMemberName] string functionName = "")
		{
			if (semaphore == null)
			{
				return;
			}

			var taggedLock = semaphore.LockWithTagAsync(filePath, functionName);

			taggedLock.ContinueWith(t =>
				{
					// Most probably semaphore semaphore was disposed
					try
					{
						t.Result.Dispose();
						semaphore.Dispose();
					}
					catch (Exception)
					{
						if (System.Diagnostics.Debugger.IsAttached)
						{
							System.Diagnostics.Debugger.Break();
						}
					}
				}, TaskContinuationOptions.ExecuteSynchronously);
		}
	}
}
