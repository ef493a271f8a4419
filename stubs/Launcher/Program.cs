// Stand-in for Android's launcher: starts the game assembly as Android would, with an optional deep link URI
// and an optional number of frames to run after OnResume (--frames N; AndroidLauncher.DefaultFrames if not given).
using System;
using System.Reflection;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string uri = null;
            var frames = Android.AndroidLauncher.DefaultFrames;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length) frames = int.Parse(args[++i]);
                else uri = args[i];
            }
            var result = Android.AndroidLauncher.Run(Assembly.Load("Lantavex"), uri, frames);
            Console.WriteLine(result.Completed ? "start: done" : $"start: stopped at {result.StoppedAt}");
            Environment.Exit(result.Completed ? 0 : 1);
            return 0;
        }
    }
}
