/*
 * Resolves the user agent once per instance in Initialize, which must complete before UserAgent is
 * read. A non-empty cached value is used directly. Otherwise the subclass's
 * GetUserAgentInternalAsync runs on the main-thread task scheduler, and its result is stored back
 * in the cache.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Platform;
using XLog;

namespace Slots.Common.Utils.Http
{
	public abstract class UserAgentProvider : IUserAgentProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(UserAgentProvider));

		private readonly IPlatform _platform;
		private readonly IUserAgentCache _userAgentCache;

		private bool _initialized;
		private string _userAgent;

		protected abstract Task<string> GetUserAgentInternalAsync();
		
		protected UserAgentProvider(IPlatform platform, IUserAgentCache userAgentCache)
		{
			_platform = platform;
			_userAgentCache = userAgentCache;
		}

		public string UserAgent
		{
			get
			{
				if (!_initialized)
				{
					// Also thrown while Initialize is still awaiting, because the flag is set only
					// when Initialize finishes.
					throw new InvalidOperationException("UserAgentProvider must be initialized first");
				}
				return _userAgent;
			}
		}

		public async Task Initialize()
		{
			string cachedUserAgent = _userAgentCache.UserAgent;
			
			if (!cachedUserAgent.IsNullOrEmpty())
			{
				_userAgent = cachedUserAgent;
				_initialized = true;
				
				Log.Info($"User agent loaded from cache. User agent is '{_userAgent}'");

				return;
			}

			// StartNew with the main-thread scheduler makes the subclass lookup start on that
			// thread. Unwrap turns the resulting Task<Task<string>> into the inner string task.
			var taskFactory = new TaskFactory(_platform.MainThreadEnvironment.TaskScheduler);
			
			try
			{
				var timer = System.Diagnostics.Stopwatch.StartNew();
				
				Log.Info("Starting to load user agent...");
				string userAgent = await taskFactory.StartNew(GetUserAgentInternalAsync).Unwrap();
				_userAgent = userAgent;
				timer.Stop();
				
				Log.Info($"User agent loaded in: {timer.Elapsed.TotalMilliseconds:F3} ");
				
				_userAgentCache.UserAgent = _userAgent;
				Log.Info($"User agent is '{_userAgent}'");

				timer = null;
			}
			catch (Exception e)
			{
				// The fallback is the concrete subclass name and is not written to the cache, so a
				// later Initialize tries the lookup again.
				Log.Warn($"Failed to get user agent, defaulting to '{GetType().Name}'", e);
				_userAgent = GetType().Name;
			}
			finally
			{
				// Set in finally, so UserAgent stops throwing after any completed Initialize,
				// whether it succeeded or failed.
				_initialized = true;
			}
		}
	}
}
