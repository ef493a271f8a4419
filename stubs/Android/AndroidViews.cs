// Stand-in for the Android view-side classes the code names: Android.Webkit.WebView (its user agent),
// Android.Graphics.Bitmap, Android.Widget.ImageView, Android.Locations.Location. No screen: plain objects.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
    public partial class WebView : Java.Lang.Object
    {
        public WebView(Context context) { }
        public WebSettings Settings { get; } = new WebSettings();
    }

    public partial class WebSettings : Java.Lang.Object
    {
        /// <summary>
        /// Setting null or empty keeps that value here; on Android either of those restores the
        /// WebView's default user agent.
        /// </summary>
        public string UserAgentString { get; set; } =
            $"Mozilla/5.0 (Linux; Android {Android.OS.Build.VERSION.Release}; {Android.OS.Build.Model}) AppleWebKit/537.36 (KHTML, like Gecko) Mobile Safari/537.36";
    }
}

namespace Android.Graphics
{
    public partial class Bitmap : Java.Lang.Object
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public Bitmap(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public sealed partial class Config : Java.Lang.Enum
        {
            public static Config Argb8888 { get; } = new Config();
            private Config() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
        }
    }
}

namespace Android.Widget
{
    public partial class ImageView : Java.Lang.Object
    {
        public ImageView(Context context) { }

        public sealed partial class ScaleType : Java.Lang.Enum
        {
            public static ScaleType CenterInside { get; } = new ScaleType();
            public static ScaleType FitXy { get; } = new ScaleType();
            private ScaleType() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
        }
    }
}

namespace Android.Locations
{
    public partial class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace Org.Apache.Http
{
    public partial interface IHttpResponse : IJavaObject { }
}
