/*
 * Hosts the game as an Android activity. OnCreate builds the early and full bootstrappers,
 * CreateGame builds the slots game, and once the game raises Initialized the activity wires
 * network, deep-link, ANR, pause/resume and late-start services from the container. Launch and new
 * intents go both to the deep-link handler and to the performance-monitoring handler. Most
 * lifecycle callbacks call base and then raise a matching public event, so other components can
 * follow the activity without subclassing it. While created or resumed, the activity registers
 * itself on MainApplication, which other code reads to find a live activity, and it clears that
 * registration on pause and destroy.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Webkit;

using Autofac;

using Facebook.XA;

using BrivaRix.AutomationTests;
using BrivaRix.Android.BroadcastReceivers;
using BrivaRix.Android.Common;

using ZALVETIA.Android.Common.ANRs;
using ZALVETIA.Android.Common;
using ZALVETIA.Common;
using ZALVETIA.Common.Bootstrapper;
using ZALVETIA.Common.Managers.TotalRewardSocial;
using ZALVETIA.Common.Utils;

using Monosyne;
using Monosyne.Platform;
using Monosyne.Platform.Android;

using Slots.Android.Common.Badges;
using Slots.Android;

using Slots.Common.Config;
using Slots.Common.DeveloperTools;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common;
using Slots.Common.Utils;

using XLog;

namespace BrivaRix.Android
{
    /// <summary>
    /// Subclasses supply both bootstrappers through CreateBootstrapper and CreateEarlyBootstrapper
    /// and can extend AfterGameInitialized; the rest of the start-up order is fixed here.
    /// </summary>
    public abstract class MainActivity : AndroidActivity, IActivityLifecycle
    {
        private readonly TestPluginServerWrapper _testPlugin = new TestPluginServerWrapper();
        /// <summary>
        /// Static and assigned only in OnCreate, so it is null before the first OnCreate; every use
        /// goes through ?. for that reason.
        /// </summary>
        private static Logger Log;
        protected AndroidBootstrapper _bootstrapper;
        private NetworkConnectionTypeBroadcastReceiver _connectionTypeBroadcastReceiver;
        /// <summary>
        /// Static, so it outlives a single activity instance; CreateBootstrappers replaces it
        /// whenever the current instance has no _bootstrapper yet, and the game's pause/resume
        /// handlers read its RootEventAggregator.
        /// </summary>
        protected static EarlyBootstrapper _earlyBootstrapper;
        private MainApplication _mainApplication;
        /// <summary>
        /// Per-instance flag that makes the logger setup and the first log lines in OnCreate run
        /// once for this instance.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// First activity created in this process. It is set only while null and is not cleared
        /// anywhere in this class, so any later instance in the same process sees
        /// IsInstanceStateCorrect as false.
        /// </summary>
        private static MainActivity InitialInstanceOfActivity;
        /// <summary>
        /// Created in CreateBootstrappers; OnNewIntent and AfterGameInitialized use it without a
        /// null check.
        /// </summary>
        protected AndroidDeepLinkHandler DeepLinkHandler;
        private AndroidAnrHandler _androidAnrHandler;
        /// <summary>
        /// Built from the early bootstrapper's settings by CreateMonitoringIntent, on demand,
        /// wherever it is still null before use.
        /// </summary>
        private AndroidPerformanceMonitoringIntentHandler _androidIntentHandler;

        public event Action<Bundle> Created;
        public event Action Stopped;
        public event Action Resumed;
        public event Action Paused;
        public event Action Destroyed;
        public event Action<int, Result, Intent> Resulted;
        public event Action<Bundle> StateSaved;

        public Activity Activity => this;
        /// <summary>
        /// True only for the instance that first ran OnCreate in this process.
        /// </summary>
        public static bool IsInstanceStateCorrect { get; private set; }
        protected AndroidBootstrapper Bootstrapper => _bootstrapper;

        public AndroidEventAggregator EventAggregator { get; private set; }

        protected abstract AndroidBootstrapper CreateBootstrapper();
        protected abstract EarlyBootstrapper CreateEarlyBootstrapper();

        protected override void OnCreate(Bundle bundle)
        {
            // The first instance to reach OnCreate claims the static slot. For example, if the
            // activity is recreated, the new instance finds the slot taken and gets
            // IsInstanceStateCorrect false.
            if (InitialInstanceOfActivity == null)
                InitialInstanceOfActivity = this;

            IsInstanceStateCorrect = InitialInstanceOfActivity == this;

            if (!_isInitialized)
            {
                Log = LogManager.Default.GetLogger(typeof(MainActivity).Name);
                _isInitialized = true;

                WriteLogInfo("OnCreate initialize early bootstrapper");

                if (!IsInstanceStateCorrect)
                    WriteLogInfo("In one process trying to start few activities");
            }

            // Timing restarts here; OnDestroy stops and resets the same measure.
            Dev.PerformanceMeasure.Restart();

            base.OnCreate(bundle);

            // Runs before the EventAggregator is built and before Created is raised, so handlers
            // of those already find the bootstrappers and DeepLinkHandler in place.
            CreateBootstrappers();

            // A fresh aggregator is made on each OnCreate; the OnCreate and OnNewIntent signals go
            // through it.
            EventAggregator = new AndroidEventAggregator();

            // Registers this instance on MainApplication as soon as it is created, ahead of
            // OnResume.
            SetupActivityToApplication(true);

            EventAggregator.OnCreate.Raise(new Tuple<Activity, Bundle>(this, bundle));

            Created?.Invoke(bundle);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            Resulted?.Invoke(requestCode, resultCode, data);
        }

        public override void OnSaveInstanceState(Bundle outState, PersistableBundle outPersistentState)
        {
            base.OnSaveInstanceState(outState, outPersistentState);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            StateSaved?.Invoke(outState);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            // Routed before the monitoring handler and the OnNewIntent signal. Before the game is
            // initialized, the deep-link handler only stores the intent for a later replay.
            DeepLinkHandler.HandleIntent(intent);

            if (_androidIntentHandler == null)
                CreateMonitoringIntent();

            _androidIntentHandler.HandleIntent(intent);

            EventAggregator.OnNewIntent.Raise(intent);
        }

        private void CreateMonitoringIntent()
        {
            // _earlyBootstrapper?. passes null settings when no early bootstrapper exists yet.
            _androidIntentHandler = new AndroidPerformanceMonitoringIntentHandler(_earlyBootstrapper?.Settings);
        }

        /// <summary>
        /// Passed to AndroidSlotsGame as its kill callback. It delegates to the static early
        /// bootstrapper, so it relies on OnCreate having run.
        /// </summary>
        private void KillApplication()
        {
            WriteLogInfo("Kill application");

            _earlyBootstrapper.KillApp();
        }

        protected override void OnStop()
        {
            base.OnStop();

            Stopped?.Invoke();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Clears the app's posted notifications each time the activity becomes visible; a
            // failure is only logged, so start-up goes on.
            try
            {
                ((NotificationManager)GetSystemService(NotificationService)).CancelAll();
            }
            catch (Exception e)
            {
                Log?.Error("Error while notificationManager.CancelAll", e);
            }
        }

        protected override void OnDestroy()
        {
            // Flushes buffered log output before teardown, as OnPause also does.
            LogManager.Default?.Flush();

            // Clears MainApplication.MainActivity so code that looks for a live activity does not
            // get a destroyed one.
            SetupActivityToApplication(false);

            // The receiver exists only after AfterGameInitialized has run, so an activity
            // destroyed before the game initialized has nothing to unregister.
            if (_connectionTypeBroadcastReceiver != null)
                UnregisterReceiver(_connectionTypeBroadcastReceiver);

            Dev.PerformanceMeasure.Stop();
            Dev.PerformanceMeasure.Reset();

            base.OnDestroy();

            Destroyed?.Invoke();
        }

        protected override void OnResume()
        {
            // Registers this activity before base.OnResume, so MainApplication readers such as
            // OneRewardWidget.OpenPopup can find it while it is resumed.
            SetupActivityToApplication(true);

            // Resets the launcher badge count each time the user returns to the activity.
            BadgeService.GetInstance(ApplicationContext).ResetBadgeCount();

            base.OnResume();

            Resumed?.Invoke();
        }

        protected override void OnPause()
        {
            LogManager.Default?.Flush();

            // While paused the activity is unregistered, so OneRewardWidget.OpenPopup finds null
            // and does nothing until the next OnResume.
            SetupActivityToApplication(false);

            base.OnPause();

            Paused?.Invoke();
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
        }

        public override AndroidPlatformOptions CreatePlatformOptions()
        {
            return new AndroidPlatformOptions
            {
                OpenGlEsVersion = 2,
                ProcessKeyPressesAsynchronously = false,
                ProcessPauseResumeAsynchronously = true
            };
        }

        public override Game CreateGame(IPlatform platform)
        {
            Guard.Initialize(platform.MainThreadEnvironment.ManagedThreadId, platform.GameThreadEnvironment.ManagedThreadId);

            platform.GameView.Fullscreen = true;

            ApplicationExitWithoutBackButton applicationExitWithoutBackButton = new ApplicationExitWithoutBackButton();

            // KillApplication is handed over as a callback, and the game's Initialized event
            // triggers the rest of start-up in OnGameInitialized.
            var androidSlotsGame = new AndroidSlotsGame(Platform, Bootstrapper, applicationExitWithoutBackButton, KillApplication);

            androidSlotsGame.Initialized += () =>
            {
                OnGameInitialized(androidSlotsGame);
            };

            return androidSlotsGame;
        }

        private void CreateBootstrappers()
        {
            // Builds both bootstrappers when either is missing. Because _earlyBootstrapper is
            // static and _bootstrapper is per instance, a new activity instance in a process that
            // already has an early bootstrapper still gets a new one of each.
            if (_earlyBootstrapper == null || _bootstrapper == null)
            {
                _earlyBootstrapper = CreateEarlyBootstrapper();

                // The deep-link handler needs the early bootstrapper's settings, and the early
                // bootstrapper is initialized with the handler, so these steps keep this order.
                DeepLinkHandler = new AndroidDeepLinkHandler(_earlyBootstrapper.Settings);

                _earlyBootstrapper.Initialize(DeepLinkHandler);

                // The launch Intent is handed over before the game exists; AndroidDeepLinkHandler
                // stores it and replays it from OnGameInitialized.
                DeepLinkHandler.HandleIntent(Intent);

                if (_androidIntentHandler == null)
                    CreateMonitoringIntent();

                _androidIntentHandler.HandleIntent(Intent);

                // The full bootstrapper is built last, after the early one has been initialized.
                _bootstrapper = CreateBootstrapper();
            }
        }

        /// <summary>
        /// Runs first in OnGameInitialized. An override that skips base also skips the connectivity
        /// receiver, the deep-link replay and the audio tracker.
        /// </summary>
        protected virtual void AfterGameInitialized(Game game)
        {
            var eventAggregator = _bootstrapper.Container.Resolve<IEventAggregator>();

            _connectionTypeBroadcastReceiver = new NetworkConnectionTypeBroadcastReceiver(eventAggregator);

            // Listens for the connectivity broadcast; OnDestroy unregisters this receiver.
            RegisterReceiver(_connectionTypeBroadcastReceiver, new IntentFilter(ConnectivityManager.ConnectivityAction));

            // Replays the intent stored since launch, now that links can be handled.
            DeepLinkHandler.OnGameInitialized();

            RegisterAudioVolumeTracker();
        }

        private void RegisterAudioVolumeTracker()
        {
            try
            {
                // Only the side effect of resolving is wanted: Autofac constructs the tracker and
                // passes a Handler on the main looper for its Handler parameter. A failure is
                // logged and does not stop start-up.
                _ = _bootstrapper.Container.Resolve<Slots.Common.Analytics.SoundVolume.IPlatformAudioVolumeTracker>(
                    new TypedParameter(typeof(Handler), new Handler(Looper.MainLooper)));
            }
            catch (Exception e)
            {
                Log?.Error("PlatformAudioVolumeTracker init failed.", e);
            }
        }

        /// <summary>
        /// Adapts an Action to Android's dialog cancel listener and calls the action when the
        /// dialog is cancelled.
        /// </summary>
        private sealed class OnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly Action _action;

            public OnCancelListener(Action action)
            {
                _action = action;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                _action();
            }
        }
      
        private void OnGameInitialized(Game game)
        {
            // The subclass hook runs before the ANR handler and the pause/resume wiring.
            AfterGameInitialized(game);

            _androidAnrHandler = Bootstrapper.Container.Resolve<AndroidAnrHandler>();

            _androidAnrHandler.Initialize();

            var pauseResumeController = Bootstrapper.Container.Resolve<IPauseResumeController>();
            var eventAggregator = Bootstrapper.Container.Resolve<IEventAggregator>();
            var rootEventAggregator = _earlyBootstrapper.RootEventAggregator;
            // Each game pause or resume is forwarded in a fixed order: first to the pause/resume
            // controller, then as a message on the container's aggregator, then to the early
            // bootstrapper's root aggregator.
            game.Paused += () =>
            {
                pauseResumeController.GamePaused();
                eventAggregator.SendMessage(new GamePausedEvent());
                rootEventAggregator.Paused.Raise();
            };
            game.Resumed += () =>
            {
                pauseResumeController.GameResumed();
                eventAggregator.SendMessage(new GameResumedEvent());
                rootEventAggregator.Resumed.Raise();
            };

            // The store app's bootstrapper registers the native crash handler (SelectBootstrapper).
            Bootstrapper.Container.ResolveOptional<ZALVETIA.Android.Common.Analytics.NativeCrashHandler.AndroidNativeCrashHandler>()?.Initialize();

            // The deferred start of the game's services: the deep-link controller takes the links from here on.
            Bootstrapper.Container.Resolve<ILateInitializer>().Initialize();
        }

        private void SetupActivityToApplication(bool setup)
        {
            // The application is looked up once and cached; when it is not a MainApplication, this
            // method does nothing.
            if (_mainApplication == null)
                _mainApplication = ApplicationContext as MainApplication;

            if (_mainApplication != null)
                _mainApplication.MainActivity = setup ? this : null;
        }

        private void WriteLogInfo(string content)
        {
            Log?.Info(content);
        }
    }
}
