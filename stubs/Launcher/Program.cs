// Stand-in for Android's launcher: starts the game assembly as Android would, with an optional deep link URI.
using System;
using System.Reflection;

namespace Launcher
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var result = Android.AndroidLauncher.Run(Assembly.Load("Lantavex"), args.Length > 0 ? args[0] : null);
            Console.WriteLine(result.Completed ? "start: done" : $"start: stopped at {result.StoppedAt}");
            Environment.Exit(result.Completed ? 0 : 1);
            return 0;
        }
    }
}
