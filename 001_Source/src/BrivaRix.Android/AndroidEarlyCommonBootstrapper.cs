using System;

using Android.OS;

using Monosyne.Platform.Android;

using Slots.Common.DeviceInfo;

using ZALVETIA.Common.Bootstrapper;

namespace BrivaRix.Android
{
    /// <summary>
    /// The early bootstrapper of the Android apps: the game's files are the app's files folder, and killing the
    /// app finishes the activity's task and ends the process.
    /// </summary>
    public abstract class AndroidEarlyCommonBootstrapper : EarlyBootstrapper
    {
        private readonly AndroidActivity _androidActivity;

        protected AndroidEarlyCommonBootstrapper(ILantavexDeviceInfo deviceInfo, AndroidActivity activity)
            : base(deviceInfo)
        {
            _androidActivity = activity;
            Slots.Common.FileUtils.ApplicationFolder = Slots.Common.FileUtils.PersonalFolder = GetGameDir();
        }

        public override string GetGameDir()
        {
            return global::Android.App.Application.Context.FilesDir.AbsolutePath;
        }

        public override void KillApp()
        {
            GetActivityFinishActionAccordingToSdkVersion()();

            global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
        }

        /// <summary>
        /// Since Lollipop an activity can finish and leave the recent tasks too; before, it can only finish.
        /// </summary>
        protected Action GetActivityFinishActionAccordingToSdkVersion()
        {
            if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Lollipop)
                return _androidActivity.FinishAndRemoveTask;

            return _androidActivity.Finish;
        }
    }
}
