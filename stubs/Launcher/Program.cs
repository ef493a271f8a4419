// Stand-in for Android's launcher: starts the game assembly as Android would, with an optional deep link URI,
// an optional number of frames to run after OnResume (--frames N; AndroidLauncher.DefaultFrames if not given) and
// how long to go on with the frames for the activity to report its first screen fully drawn (--wait S seconds,
// DefaultWaitSeconds if not given). It prints where the start ended: done with the screen drawn, done without it,
// or the step it stopped at.
using System;
using System.Reflection;

namespace Launcher
{
    public static class Program
    {
        public const double DefaultWaitSeconds = 10;

        public static int Main(string[] args)
        {
            string uri = null;
            var frames = Android.AndroidLauncher.DefaultFrames;
            var wait = DefaultWaitSeconds;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
                else if (args[i] == "--wait" && i + 1 < args.Length) wait = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
                else uri = args[i];
            }
            var result = Android.AndroidLauncher.Run(Assembly.Load("Lantavex"), uri, frames, TimeSpan.FromSeconds(wait));
            Console.WriteLine(!result.Completed ? $"start: stopped at {result.StoppedAt}"
                : result.FullyDrawn ? "start: done (the first screen was drawn)"
                : "start: done (no first screen was drawn: see the game's \"start stopped at\" line above)");
            Environment.Exit(result.Completed ? 0 : 1);
            return 0;
        }
    }
}
