// Stand-in for the AppsFlyer Android SDK (the attribution SDK, Com.Appsflyer): plain. It keeps the dev key and the
// listener it is given; on Start it answers as the SDK does for an organic install (no campaign): conversion data
// with af_status "Organic", is_first_launch true at the first start of the app's data only; its AppsFlyer id is
// made once and kept in the app's files.
using System;
using System.Collections.Generic;
using System.IO;

namespace Com.Appsflyer
{
    public interface IAppsFlyerConversionListener
    {
        void OnConversionDataSuccess(IDictionary<string, string> conversionData);
        void OnConversionDataFail(string error);
        void OnAppOpenAttribution(IDictionary<string, string> attributionData);
        void OnAttributionFailure(string error);
    }

    public class AppsFlyerLib
    {
        public const string SdkVersionName = "6.12.1";
        private const string IdFileName = "appsflyer_uid";

        public static AppsFlyerLib Instance { get; } = new AppsFlyerLib();

        public string DevKey { get; private set; }
        public IAppsFlyerConversionListener ConversionListener { get; private set; }
        public bool IsStarted { get; private set; }

        public string SdkVersion => SdkVersionName;

        public AppsFlyerLib Init(string devKey, IAppsFlyerConversionListener conversionListener, Android.Content.Context context)
        {
            DevKey = devKey;
            ConversionListener = conversionListener;
            return this;
        }

        public void Start(Android.Content.Context context)
        {
            var isFirstLaunch = !File.Exists(IdFile(context));
            GetAppsFlyerUID(context);
            IsStarted = true;

            ConversionListener?.OnConversionDataSuccess(new Dictionary<string, string>
            {
                ["af_status"] = "Organic",
                ["is_first_launch"] = isFirstLaunch ? "true" : "false"
            });
        }

        public string GetAppsFlyerUID(Android.Content.Context context)
        {
            var file = IdFile(context);
            if (File.Exists(file))
                return File.ReadAllText(file);

            var id = $"{DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}-{Math.Abs(Guid.NewGuid().GetHashCode())}";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, id);
            return id;
        }

        private static string IdFile(Android.Content.Context context) =>
            Path.Combine(context.FilesDir.AbsolutePath, IdFileName);
    }
}
