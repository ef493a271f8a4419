/*
 * Downloads at most one special-assets zip package in the background. Initialize asks the assets
 * server for a package URL that matches the app version, fills _assetsToDownload, and deletes
 * local files left by older versions. PrepareDownload then checks each package's HTTP headers and
 * sorts it into the download stack or the done stack. StartDownload wakes a dedicated thread that
 * runs SpecialAssetsDownload, which fetches one package into a temp file, validates it as a zip
 * and records its URL. Network changes, game pause and resume, and machine-manager downloads start
 * and stop that thread, and progress is read through a shared static reporter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Zip;
using Newtonsoft.Json;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using ApiCommunication.Network;
using Core.Network;

namespace Slots.Common.Machines
{
	public class SpecialAssetsManager : IDisposable, IListener<Events.GamePausedEvent>, IListener<Events.GameResumedEvent>, ISpecialAssetsManager
	{
		#region Constants

		public const string DefaultAssetsName = "package.zip";

		/// <summary>
		/// File name under which the special package is stored and keyed in user settings.
		/// </summary>
		public const string SpecialAssetsName = "package_ny.zip";

		/// <summary>
		/// Appended to a package name to form the in-progress download file. A leftover temp file
		/// is treated as an unfinished download.
		/// </summary>
		public const string TmpFileSuffix = "_tmp";

        /// <summary>
        /// Sent in the batch request and matched against resource_name in the server's response
        /// list.
        /// </summary>
        public const string ServerResourceName = "special_assets";

        /// <summary>
		/// Timeout for a wrong package redownload
		/// </summary>
        public const int WrongPackageRedownloadTimeout = 3 * 60 * 60 * 1000; // 3 hours 

		#endregion

		#region Private fields

		static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(typeof(SpecialAssetsManager).Name);

		private readonly DeviceSpaceChecker _deviceSpaceChecker;

        private readonly DownloadManager _downloadManager;

		private readonly IStorage _storage;

        private readonly IDeviceInfo _deviceInfo;

		private readonly IUriResolver _uriResolver;

		private readonly INetworkConnectionManager _networkConnectionManager;

		private readonly TaskDedicatedThread _assetsDownloadThread;

		/// <summary>
		/// Packages still to fetch. A failed or incomplete download is pushed back here, so the
		/// next pass retries it.
		/// </summary>
		private readonly Stack<Package> _downloadQueue = new Stack<Package>();

        /// <summary>
        /// Packages already present or finished. Their sizes count as completed in
        /// GetTotalProgress, which reads this stack under a lock.
        /// </summary>
        private readonly Stack<Package> _doneQueue = new Stack<Package>();

		/// <summary>
		/// Filled by Initialize. Its total size is the denominator of the progress fraction.
		/// </summary>
		private readonly List<Package> _assetsToDownload = new List<Package>();

        private readonly Core.Http.HttpClientFactory _httpClientFactory;

	    private readonly IDispatcher _dispatcher;

        /// <summary>
        /// Token source of the running transfer. StopActiveDownload cancels it and clears the
        /// field.
        /// </summary>
        private CancellationTokenSource _activeDownloadCts;

        private IMachineManager _machineManager;

        private readonly UserSettings _userSettings;

		/// <summary>
		/// Set only on mobile by a game pause. While it is true, StartDownload does nothing.
		/// </summary>
		private bool _isPaused;

        /// <summary>
        /// Size of the package being fetched, multiplied by the reporter's current fraction in
        /// GetTotalProgress. It is reset to 0 once the package moves to the done stack.
        /// </summary>
        private double _currentPackageSize;

        private bool _isDownloadingActive;

        #endregion


        public event Action<string> OnPackageDownloaded;
        public bool IsSpecialAssetsFeatureActive { get; set; }

        

       
		/// <summary>
		/// Reads through the static reporter, so it reflects whichever instance most recently ran
		/// the constructor.
		/// </summary>
		public static double Progress
		{
			get
			{
				return _progressReporter.TotalProgress;
			}
		}
		/// <summary>
		/// Subscribes to network changes at once. The download thread is created here but runs only
		/// when woken, and because the feature starts inactive, StartDownload does nothing until
		/// IsSpecialAssetsFeatureActive is set.
		/// </summary>
		public SpecialAssetsManager(DeviceSpaceChecker deviceSpaceChecker, UserSettings userSettings,
            DownloadManager downloadManager, IStorage storage, IDeviceInfo deviceInfo, IUriResolver uriResolver,
            INetworkConnectionManager networkConnectionManager, Core.Http.HttpClientFactory httpClientFactory, IDispatcher dispatcher)
		{
			_deviceSpaceChecker = deviceSpaceChecker;
			_userSettings = userSettings;
            _downloadManager = downloadManager;
			_storage = storage;
            _deviceInfo = deviceInfo;
		    _uriResolver = uriResolver;
			_networkConnectionManager = networkConnectionManager;
			_networkConnectionManager.Changed += HandleConnectionChange;
			_assetsDownloadThread = new TaskDedicatedThread(SpecialAssetsDownload, "SpecialAssetsDownload");
			_progressReporter.SpecialAssetsManager = this;
            IsSpecialAssetsFeatureActive = false;
            _dispatcher = dispatcher;
            _httpClientFactory = httpClientFactory;
		}

        /// <summary>
        /// Optional. Once it is set, StartDownload holds back while the machine manager reports an
        /// active download.
        /// </summary>
        public void SetMachineManager(IMachineManager machineManager)
        {
            _machineManager = machineManager;
        }

        public IStorage Storage
        {
            get { return _storage; }
        }

		/// <summary>
		/// Unsubscribes first, so a connection change can't wake the thread during teardown. It
		/// then stops the thread and cancels any transfer before disposing the thread and the
		/// download manager.
		/// </summary>
		public void Dispose()
		{
			_networkConnectionManager.Changed -= HandleConnectionChange;
            StopDownload();
            _assetsDownloadThread.Dispose();
            _downloadManager.Dispose();
		}

        /// <summary>
        /// Posts JSON and returns the trimmed body. An empty body or any exception yields "[]", so
        /// callers see an empty list instead of an error.
        /// </summary>
        private async Task<string> GetResponseJson(string url, string postJson)
        {
            try
            {
                using (var client = _httpClientFactory.Create())
                {
                    var content = new StringContent(postJson, Encoding.UTF8, "application/json");

                    var response = await client.PostAsync(url, content).ConfigureAwait(false);

                    var responseString = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    return string.IsNullOrEmpty(responseString) ? "[]" : responseString.Trim();
                }
            }
            catch
            {
                return "[]";
            }
        }


        /// <summary>
        /// Builds the request URL with the app version appended. It then takes the first response
        /// entry named ServerResourceName and looks only at that entry's first package.
        /// </summary>
        public async Task Initialize()
		{
            var platform = _deviceInfo.ResourcesDeviceType.ToString().ToLower();
			var uri = _uriResolver.GetAssetsBatchUri(platform, 1136, 640, ServerResourceName, "eng") + "&version=" + _deviceInfo.ApplicationVersion;

			var responseJson = await GetResponseJson(uri, "[]"); 

			var responseContent = responseJson;
			var response = new List<RemotePackageProvider.GameResponseDto>();
		    
            try
			{
				// A null deserialization result becomes an empty array. A parse failure is logged
				// and leaves the list empty, so no package is queued.
				response.AddRange((JsonConvert.DeserializeObject<RemotePackageProvider.GameResponseDto[]>(responseContent) ?? new RemotePackageProvider.GameResponseDto[0]));
			}
			catch (Exception e)
			{
                Log.Error("Can't load remoto package config!", e);
			}
			// Cleared before filling, so repeated calls don't accumulate packages.
			_assetsToDownload.Clear();
			var currentPackageUrl = _userSettings.GetPackageUrl(SpecialAssetsName);
			var currentPackageFileName = _userSettings.GetPackageLocalFileName(SpecialAssetsName);

            // After the application update we need to remove assets from the previous version
		    if (!string.IsNullOrEmpty(currentPackageUrl) &&
		        (currentPackageUrl.IndexOf("/" + _deviceInfo.ApplicationVersion + "/") < 0) && 
		        !string.IsNullOrEmpty(currentPackageFileName))
		    {
		        // Example: a stored URL containing "/3.0.75/" with app version 3.0.76 lacks
		        // "/3.0.76/", so the old local file is deleted. The stored URL itself is kept.
		        _storage.DeleteFile(currentPackageFileName);
                Log.Error(string.Format("Application version has been changed! Local file of special assets removed. New app version={0}, Old special assets URL={1}", 
                    _deviceInfo.ApplicationVersion, 
                    currentPackageUrl),
                    null);
		    }

            for (var i = 0; i < response.Count; ++i)
			{
				if (response[i].resource_name == ServerResourceName)
				{
					// An entry with no packages ends the search without queuing anything or
					// deleting the current file.
					if (response[i].packages.Count == 0)
					{
						break;
					}
				    var newPackageUrl = response[i].packages[0].url;
                    
                    // The URL must contain the app version as a path segment, such as "/3.0.76/".
                    // A match at index 0 is rejected as well.
                    if (!string.IsNullOrEmpty(newPackageUrl) && (newPackageUrl.IndexOf("/" + _deviceInfo.ApplicationVersion + "/") > 0))
				    {
				        _assetsToDownload.Add(new Package
				        {
				            Url = newPackageUrl,
                            FileName = SpecialAssetsName,
                            IsPackageValid = true // We download only valid packages
				        });
				    }
				    else
				    {
				        Log.Error(string.Format("Wrong version in special assets URL! App version={0}, Special assets URL={1}", 
				            _deviceInfo.ApplicationVersion, 
				            newPackageUrl ?? "null"),
				            null);
				    }

					// A URL different from the stored one marks the local copy as stale, so it is
					// deleted. This also happens when the new URL was rejected above.
					if (!string.IsNullOrEmpty(currentPackageUrl) && 
						(currentPackageUrl != newPackageUrl) &&
						!string.IsNullOrEmpty(currentPackageFileName))
					{
						_storage.DeleteFile(currentPackageFileName);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Returns early until Initialize has queued a package. Otherwise it stops the thread
		/// before clearing the shared stacks, then asks CheckNeedDownload about each package in
		/// turn.
		/// </summary>
		public async Task PrepareDownload()
		{
			if (_assetsToDownload.Count == 0)
				return;

			StopDownload();
			_downloadQueue.Clear();
			_doneQueue.Clear();
			// Any failure, such as a failed header request, is swallowed. Packages sorted before
			// the failure stay where they are, and the rest land in neither stack.
			try
			{
				using (var cts = new CancellationTokenSource())
				{
					for (var i = 0; i < _assetsToDownload.Count; ++i)
					{
						var needDownload = await CheckNeedDownload(_assetsToDownload[i], cts.Token);
						// A package marked invalid by a failed validation goes to the done stack
						// even when it needs downloading, until its timer sets IsPackageValid back
						// to true.
						if (needDownload && _assetsToDownload[i].IsPackageValid)
						{
							_downloadQueue.Push(_assetsToDownload[i]);
						}
						else
						{
							_doneQueue.Push(_assetsToDownload[i]);
						}


					}

				}

			}
			catch
			{
			}
        }

		/// <summary>
		/// Losing the network stops the download. Wi-Fi or mobile data each try to start it,
		/// subject to StartDownload's checks, and other values do nothing.
		/// </summary>
		public void HandleConnectionChange(NetworkConnection connectionType)
		{
		    if (connectionType == NetworkConnection.None)
			{
				StopDownload();

			}
            else if (connectionType == NetworkConnection.Wifi)
            {
                StartDownload();
            }
            else if (connectionType == NetworkConnection.Mobile)
			{
                StartDownload();
			}
		}

        /// <summary>
        /// Acts only on the download manager. It leaves the dedicated thread and _isPaused
        /// untouched.
        /// </summary>
        public void PauseDownload()
        {
            _downloadManager.PauseDownload();
        }

        public void ResumeDownload()
        {
            _downloadManager.ResumeDownload();
        }

		/// <summary>
		/// Only mobile platforms stop on a game pause. Other platforms keep downloading.
		/// </summary>
		public void Handle(Events.GamePausedEvent message)
		{
            if (_deviceInfo.PlatformType == PlatformType.Mobile)
            {
                _isPaused = true;
                StopDownload();
            }
		}

		/// <summary>
		/// On non-mobile platforms, resuming re-applies the current connection state, which may
		/// start or stop the download.
		/// </summary>
		public void Handle(Events.GameResumedEvent message)
		{
            if (_deviceInfo.PlatformType == PlatformType.Mobile)
			{
				_isPaused = false;
				StartDownload();
			}
			else
			{
				HandleConnectionChange(_networkConnectionManager.ConnectionType);
			}
		}

		/// <summary>
		/// Waking is skipped while the feature is off, while the game is paused on mobile, or while
		/// the machine manager is downloading.
		/// </summary>
		public void StartDownload()
		{
            if (!IsSpecialAssetsFeatureActive || _isPaused || (_machineManager != null && _machineManager.IsDownloadingActive()))
                return;
            
            _assetsDownloadThread.WakeUp();
		}

		/// <summary>
		/// Sleeps the thread and then cancels any running transfer through its token source.
		/// </summary>
		public void StopDownload()
		{
			_assetsDownloadThread.Sleep();
			StopActiveDownload();
		}

        private void StopActiveDownload()
        {
            // Copied to a local, so the null check and Cancel use the same instance even if the
            // download thread clears the field in between.
            var activeDownloadCts = _activeDownloadCts;
            if (null != activeDownloadCts)
            {
                activeDownloadCts.Cancel(false);
                _activeDownloadCts = null;
            }
        }

		/// <summary>
		/// Runs on the dedicated thread and downloads at most one package per call. An empty stack
		/// puts the thread to sleep.
		/// </summary>
		private async Task SpecialAssetsDownload()
		{
            if (_assetsDownloadThread.IsSleeping)
                return;

			if (_downloadQueue.Count == 0)
			{
				StopDownload();
				return;
			}

			// With no connection it returns without sleeping the thread. HandleConnectionChange
			// stops the thread separately.
			if (_networkConnectionManager.ConnectionType == NetworkConnection.None)
			{
				return;
			}

			// Stack order means a package pushed back after a failure is the next one taken.
			var package = _downloadQueue.Pop();

		    // The package is pushed back and the thread sleeps, so nothing retries until
		    // StartDownload wakes it again.
		    if (!_deviceSpaceChecker.HasEnoughSpace(package.Size))
		    {
		        _downloadQueue.Push(package);
		        _assetsDownloadThread.Sleep();
                _deviceSpaceChecker.ReportNotEnoughStorage();
                return;
            }

		    Stream outputStream = null;

		    try
            {
                _currentPackageSize = package.Size;
                var fname = package.FileName + TmpFileSuffix;

                outputStream = _storage.OpenFile(fname);
                // Bugfix 135709: Files are rewriting after update the application to version 3.0.76
                // as soon as a package version has not been updated on the server we need to download it again
                _storage.ApplyPlatformAttributes(fname);

			    // Offset is reset to 0, so each attempt starts from the beginning, even when a
			    // temp file already exists.
			    _activeDownloadCts = new CancellationTokenSource();
                package.Offset = 0;
			    _isDownloadingActive = true;
			    
                await _downloadManager.DownloadAsync(package, outputStream, _progressReporter, _activeDownloadCts.Token);

                // IsDownloaded decides success. Otherwise the package is pushed back for the next
                // pass.
                if (package.IsDownloaded)
				{
					// The write stream is closed before validation opens the same temp file for
					// reading.
					outputStream.Dispose();
                    outputStream = null;
					lock (_doneQueue)
					{
						_doneQueue.Push(package);
					}
					// Resetting the current fraction and size together stops GetTotalProgress from
					// counting this package twice now that it sits in the done stack.
					_progressReporter.Report(0);
					this._currentPackageSize = 0;
			        package.IsPackageValid = IsZipFileValid(fname);
					if (package.IsPackageValid)
					{
						// The saved URL is what Initialize later compares against the server's URL
						// and the app version.
						_userSettings.SetPackageUrl(package.FileName, package.Url);
					    if (OnPackageDownloaded != null)
					    {
					        // The event is raised on the game thread, not on the download thread.
					        _dispatcher.ToGameThreadAsync(() => OnPackageDownloaded.Invoke(package.FileName));
					    }
					}
				    else
				    {
				        // An invalid package stays in the done stack, marked invalid. After 3
				        // hours (10,800,000 ms) it is marked valid again and its stored
				        // last-modified time is reset to MinValue, so the next CheckNeedDownload
				        // sees a changed time.
				        new GameTimer(WrongPackageRedownloadTimeout, default(GameTimer.TimerMode)).Elapsed += // avoid continius redownloading
				                () =>
				                {
				                    package.IsPackageValid = true;
                                    _userSettings.SetUrlLastModifiedTime(package.Url, DateTimeOffset.MinValue);
				                };
                        _storage.DeleteFile(fname);
				    }
				}
				else
				{
					_downloadQueue.Push(package);
				}

                _activeDownloadCts = null;
			}
            catch (Exception e)
            {
                // The package is requeued only if the transfer didn't finish, so an exception
                // after a complete download doesn't trigger a refetch.
                if (!package.IsDownloaded)
                {
                    _downloadQueue.Push(package);
                }
                // Disk-full errors are reported by the space checker. Any other error is only
                // logged.
                if (!_deviceSpaceChecker.NotifyAboutLowSpaceIfSo(e))
                {
                    // Don't know how to handle other exceptions other than DiskFull
                    Log.Error("Got IOException, but it's not about DiskFull", e);
                }
            }
            finally
            {
                // Disposes the stream if the success path didn't. It also clears the flag, so
                // IsDownloadingActive reports false after every pass, whether it succeeded or
                // failed.
                if (null != outputStream)
                {
                    outputStream.Dispose();
                }

                _activeDownloadCts = null;
                _isDownloadingActive = false;
            }

        }

		/// <summary>
		/// Decides from the HTTP headers whether a package must be fetched. ContentLength becomes
		/// package.Size, and the server's last-modified time is stored whenever the result is true.
		/// A size of zero or less, or a missing last-modified time, means no download.
		/// </summary>
		private async Task<bool> CheckNeedDownload(Package package, CancellationToken token)
		{  
			var header = await _downloadManager.GetHeaders(package.Url, token);

            package.Size = header.ContentLength;
			if (package.Size <= 0 || header.LastModified == default(DateTimeOffset))
			{
				return false;
			}
			var lastModified = header.LastModified;
			var currentLastModified = _userSettings.GetUrlLastModifiedTime(package.Url);

		    var fname = _userSettings.GetPackageLocalFileName(package.FileName);
		    if (string.IsNullOrEmpty(fname))
		    {
		        fname = package.FileName;
		    }

			// A leftover temp file always forces a download. The temp file is deleted first if the
			// server's time differs from the recorded one.
			if (_storage.FileExists(package.FileName + TmpFileSuffix))
			{
				if (lastModified != currentLastModified)
				{
					_storage.DeleteFile(package.FileName + TmpFileSuffix);
				}

				_userSettings.SetUrlLastModifiedTime(package.Url, lastModified);
				return true; //Existing temp file means that we couldn't download it or damaged download test.
			}

			// Neither the final file nor the temp file exists, so this is a fresh download.
			if (!_storage.FileExists(fname) && !_storage.FileExists(package.FileName + TmpFileSuffix))
			{
				_userSettings.SetUrlLastModifiedTime(package.Url, lastModified);
				return true;
			}

			// The server's time differs from the recorded time, so the package is fetched again.
			if (lastModified != currentLastModified)
			{
				_storage.DeleteFile(package.FileName + TmpFileSuffix);
			    _userSettings.SetUrlLastModifiedTime(package.Url, lastModified);
				return true;
			}

		    // The last check compares sizes. For example, a 5,000,000-byte header against a
		    // 4,200,000-byte local file gives true.
		    var totalFileLength = header.ContentLength;
		    var fileSize = _storage.FileExists(package.FileName + TmpFileSuffix) ? _storage.GetFileSize(package.FileName + TmpFileSuffix) : _storage.GetFileSize(fname);
		    if (totalFileLength != fileSize)
			{
				return true; //we don't have whole file downloaded
			}

            return false;
		}

	    /// <summary>
	    /// Opens the file and runs the zip library's archive test, and any exception counts as
	    /// invalid. Failures are logged only when an exception occurred, but are always sent to
	    /// analytics, with "NO EXCEPTION" when the test simply returned false.
	    /// </summary>
	    private bool IsZipFileValid(string fileName)
	    {
	        bool result;
            Exception exception = null;
            try
            {
                using (var fs = _storage.OpenRead(fileName))
                using (var archive = new ZipArchive<FullZipStrategy>(fs, true, false))
                {
                    result = archive.TestArchive();
                }
            }
            catch (Exception e)
            {
                Log.Error(
                    string.Format("Zip validation failed for package '{0}'", fileName), e);
                exception = e;
                result = false;
            }

            if (!result)
            {
                Analytics.Analytics.Instance.ApplicationLogicError(
                    string.Format("Zip validation failed for package '{0}' with exception: {1}", fileName,
                        exception == null ? "NO EXCEPTION" : exception.ToString()));
            }

	        return result;
	    }

	    /// <summary>
	    /// Computes (current fraction × current size + done sizes) / total size. Example: 30 MB
	    /// done plus a 50 MB package at 0.4, out of 100 MB, gives (20 + 30) / 100 = 0.5. Returns 0
	    /// when the total is 0.
	    /// </summary>
	    public double GetTotalProgress()
		{
			double doneSize;
			lock (_doneQueue)
			{
				doneSize = _doneQueue.Sum(p => p.Size);
			}
			var value = _progressReporter.CurrentPackageProgress * _currentPackageSize + doneSize;
			var sum = _assetsToDownload.Sum(p => p.Size);
			if (sum > 0)
				return value/sum;
			return 0;
		}

        public bool IsDownloadingActive()
        {
            return _isDownloadingActive;
        }

        /// <summary>
        /// Receives the per-package fraction from the download manager. TotalProgress delegates
        /// back to the manager assigned in the constructor.
        /// </summary>
        private class ProgressReporter : IProgress<double>
        {
            public double CurrentPackageProgress { get; private set; }
            
            public double TotalProgress
            {
                get { return this.SpecialAssetsManager.GetTotalProgress (); }
            }
            public SpecialAssetsManager SpecialAssetsManager { private get; set; }

            public void Report(double value)
            {
                this.CurrentPackageProgress = value;
            }
        }

        /// <summary>
        /// Static, so every instance shares one reporter and the static Progress property.
        /// </summary>
        private static ProgressReporter _progressReporter = new ProgressReporter();
    }
}
