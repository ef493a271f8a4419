/*
 * Loads remote images into sprite nodes and makes each one the single child of a container.
 * LoadImageAsync downloads through the HTTP content manager on the game thread. The cache paths
 * build sprites only when the cache manager already holds a valid file for the hashed URL, and
 * read it through the asset cache content manager. TryToCacheImageAsync and its list form fill
 * that cache ahead of time with an HttpClient over a CachingHandler.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using XLog;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Slots.Common.Cache;
using Core.Http;
using Slots.Common.Content;
using Slots.Common.Utils;

namespace Slots.Common.Images
{
    [Obsolete("Use ILoadImageHelperV2 instead.")]
	public class LoadImageHelper : ILoadImageHelper
	{
		private readonly Game _game;
		private readonly HttpClientFactory _httpClientFactory;
		private readonly CacheManager _cacheManager;
		private readonly IDispatcher _dispatcher;
		private readonly HttpContentManager _httpContentManager;
		private readonly AssetCacheContentManager _assetCacheContentManager;
		public bool IsDisposed { get; private set; }

		public LoadImageHelper(Game game, HttpClientFactory httpClientFactory, CacheManager cacheManager, IDispatcher dispatcher, HttpContentManager httpContentManager, AssetCacheContentManager assetCacheContentManager)
		{
			_game = game;
			_httpClientFactory = httpClientFactory;
			_cacheManager = cacheManager;
			_dispatcher = dispatcher;
			_httpContentManager = httpContentManager;
			_assetCacheContentManager = assetCacheContentManager;
			_httpContentManager.Tag = "LoadImageHelper";
		}

	    public string Tag
	    {
	        set => _httpContentManager.Tag = "LoadImageHelper " + value;
	    }

	    private static readonly Logger Log = LogManager.Default.GetLogger("LoadImageHelper");

		public async Task<bool> LoadImageAsync(ContainerNode container, string url, bool stretchToContainer = true, CancellationToken cancellationToken = default(CancellationToken))
		{
			bool errorLoadingIcon = false;
			SpriteNode icon;
			try
			{
				// Set when the content manager reports ItemDownloadCompleted for exactly this url
				// while the sprite is created; a set flag makes the method return false without
				// attaching anything.
				void OnContentDownloadOnItemDownloadCompleted(string name) => errorLoadingIcon = name == url;
				_httpContentManager.ItemDownloadCompleted += OnContentDownloadOnItemDownloadCompleted;
				try
				{
					// The token is stored on the shared content manager rather than passed per
					// request, so it holds the token of the latest call.
					_httpContentManager.CancellationToken = cancellationToken;
					icon =
						await _dispatcher.ToGameThreadAsync(()=> new SpriteNode(_game, _httpContentManager) {SpriteName = url});
				}
				finally
				{
					// Unsubscribing in finally keeps the local handler from staying attached to
					// the long-lived content manager after this call, even when creation throws.
					_httpContentManager.ItemDownloadCompleted -= OnContentDownloadOnItemDownloadCompleted;
				}
				if (errorLoadingIcon || container.IsDisposed)
				{
					return false;
				}

				if (stretchToContainer)
				{
					icon.NormalSpriteRenderer.StretchMode = StretchMode.Fill;
					icon.SpriteRenderer.Size = container.BoundingRect.Size();
					icon.BoundingRect = container.BoundingRect;
				}

				await _dispatcher.ToGameThreadAsync(() =>
				{
					icon.DrawOrder = container.DrawOrder + 1;
					icon.Initialize();
				});

				container.SetSingleChild(icon);
			}
			catch (TaskCanceledException)
			{
				// Skip Logging about TaskCanceledException
				return false;
			}
			catch (Exception e)
			{
			    // Every failure returns false; HttpClient timeouts and texture decode errors are
			    // logged at Info, anything else at Warn, and cancellation is not logged at all.
			    var logMessage = $"[{_httpContentManager.Tag}] Downloading by url = {url} is fail";
			    if (e.Message.Contains("The request was canceled due to the configured HttpClient.Timeout of"))
			    {
			        Log.Info(logMessage, e);
			        return false;
			    }

			    if (e.Message.Contains("Could not decode texture"))
			    {
			        Log.Info(logMessage, e);
			        return false;
                }

                Log.Warn(logMessage, e);
				return false;
			}

		    Log.Trace($"[{_httpContentManager.Tag}] Downloading by url = {url} is completed successfully");
		    return true;

		}

		/// <summary>
		/// Returns an initialized sprite attached to no container, or null when the URL is empty,
		/// the helper is disposed, the file is not cached or creation throws.
		/// </summary>
		public SpriteNode TryLoadImageFromCache(string downloadImageUrl)
		{
			try
			{
				var spriteNode = CreateSpriteNodeByUrlWithCache(downloadImageUrl);
				spriteNode?.Initialize();
				return spriteNode;
			}
			catch (Exception e)
			{
				Log.Info("TryLoadImageFromCache failed:", e);
				return null;
			}
		}


		/// <summary>
		/// Unlike the single-argument overload, exceptions from sprite creation or initialization
		/// are not caught here; false means a null or disposed container or a cache miss.
		/// </summary>
		public bool TryLoadImageFromCache(ContainerNode container, string downloadImageUrl, bool stretchToContainer = true)
		{
			if(container == null || container.IsDisposed)
			{
				return false;
			}

			var icon = CreateSpriteNodeByUrlWithCache(downloadImageUrl);
			if(icon == null)
			{
				return false;
			}

			if(stretchToContainer)
			{
				icon.NormalSpriteRenderer.StretchMode = StretchMode.Fill;
				icon.SpriteRenderer.Size = container.BoundingRect.Size();
				icon.BoundingRect = container.BoundingRect;
			}

			icon.DrawOrder = container.DrawOrder + 1;
			icon.Initialize();
			container.SetSingleChild(icon);

			return true;
		}

		private SpriteNode CreateSpriteNodeByUrlWithCache(string downloadImageUrl)
		{
			// The cache is checked under the cache manager's hash of the URL, the same hash
			// TryToCacheImageAsync checks before it downloads.
			if(string.IsNullOrEmpty(downloadImageUrl) || IsDisposed || !_cacheManager.IsValidFileExists(_cacheManager.CreateHash(downloadImageUrl)))
			{
				return null;
			}

			return new SpriteNode(_game, _assetCacheContentManager) {SpriteName = downloadImageUrl };
		}

		public async Task<bool> TryToCacheImageAsync(string downloadImageUrl)
		{
			if(_cacheManager.IsValidFileExists(_cacheManager.CreateHash(downloadImageUrl)))
			{
				return true;
			}
			try
			{
				using(HttpClient client = _httpClientFactory.Create(new CachingHandler(_cacheManager)))
				{
					// The response stream is opened and disposed without being read; storing the
					// body is left to the CachingHandler built over the cache manager.
					using (await client.GetStreamAsync(downloadImageUrl)) {}
				}
			}
			catch (Exception ex)
			{
				Log.Warn("Downloading by url = " + downloadImageUrl + " is fail", ex);
				return false;
			}
			Log.Trace("Downloading by url = " + downloadImageUrl + " is completed successfully");
			return true;
		}

		/// <summary>
		/// Caches URLs one at a time in order, so result i belongs to the i-th URL; cancellation or
		/// disposal stops early and returns a shorter list without throwing.
		/// </summary>
		public async Task<System.Collections.Generic.List<bool>> TryToCacheImageListAsync(System.Collections.Generic.IEnumerable<string> urls, CancellationToken cToken)
		{
			System.Collections.Generic.List<bool> results = new System.Collections.Generic.List<bool>();
			foreach (string url in urls)
			{
				if (cToken.IsCancellationRequested || IsDisposed)
				{
					return results;
				}
				results.Add(await TryToCacheImageAsync(url));
			}
			return results;
		}

		public void Unload()
		{
			_httpContentManager.UnLoad();
		}

		/// <summary>
		/// Repeated calls do nothing; only the two content managers are disposed, not the game,
		/// factory, cache manager or dispatcher.
		/// </summary>
		public void Dispose()
		{
			if (IsDisposed)
			{
				return;
			}

			_httpContentManager.Dispose();
			_assetCacheContentManager.Dispose();
			IsDisposed = true;
		}
	}
}
