/*
 * Application class that, only in the app's main process, starts the Facebook SDK, installs the
 * custom Braze push notification factory and registers with Firebase Cloud Messaging. It also
 * holds the MainActivity that is currently registered, so other code can find a live activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Webkit;
using Com.Appboy;

using Facebook.XA;

using BrivaRix.Android.Common;
using BrivaRix.Android.Common.Notifications;
using BrivaRix.Android.Common.Notifications.Remote;

using ZALVETIA.Android.Common.Notifications.Remote;

using System.Linq;

namespace BrivaRix.Android
{
    // IMPORTANT: please do not change name of class 
    [Application(
        Name = "com.telrania.lantavexcasino.BrivaRixApplication", 
        Label = "BrivaRix", 
        Icon = "@drawable/icon")]
    [MetaData("com.facebook.sdk.ApplicationId", Value = "YOUR_FACEBOOK_APP_ID")]
    [MetaData("com.facebook.sdk.ClientToken", Value = "YOUR_FACEBOOK_CLIENT_TOKEN")]
    public class MainApplication : Application
    {
        /// <summary>
        /// Cached result of the process-name check; null until IsMainProcess is first read.
        /// </summary>
        private bool? _isMainProcess;

        /// <summary>
        /// The process counts as main when its name equals the package name. Android names extra
        /// processes like package:suffix, and those fail the test.
        /// </summary>
        protected bool IsMainProcess => _isMainProcess ?? (_isMainProcess = GetCurrentProcessName() == PackageName).Value;

        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        { }

        /// <summary>
        /// MainActivity sets this while it is created or resumed and clears it on pause and
        /// destroy, so it is null when no activity is in the foreground.
        /// </summary>
        public MainActivity MainActivity { get; set; }

        public override void OnCreate()
        {
            base.OnCreate();

            if(IsMainProcess)
            {
                AndroidFacebook.Initialize(ApplicationContext, "YOUR_FACEBOOK_APP_ID");// must be invoked first

                Appboy.CustomBrazeNotificationFactory = new AndroidAppboyPushNotificationHandler();

                FirebaseCloudMessaging.Instance.Register(this);
            }
        }

        private string GetCurrentProcessName()
        {
            // From Android 9 the process name is read directly. Older versions search the running
            // processes for this pid and fall back to the package name, which counts as main, when
            // none matches.
            if ((int)Build.VERSION.SdkInt >= (int) BuildVersionCodes.Pie)
            {
                return ProcessName;
            }

            int id = global::Android.OS.Process.MyPid();

            var appProcessList = (GetSystemService(ActivityService) as ActivityManager)?.RunningAppProcesses;
            string name = appProcessList?.FirstOrDefault(p => p.Pid == id)?.ProcessName;
            return name ?? PackageName;
        }
    }
}
