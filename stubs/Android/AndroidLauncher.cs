// Stand-in for Android's part at start (ActivityThread): finds the [Application] class and the MainLauncher
// [Activity] in the game assembly, creates them and drives OnCreate, OnStart, OnResume, some frames of the
// engine's game (16 ms each, with what the code posts to the main looper run between them), an intent through
// OnNewIntent, OnPause, OnStop, OnDestroy, running what the code posts to the main looper after each step.
// As Android's launch does, it tells when the activity reports its first usable screen drawn (ReportFullyDrawn):
// after the frames it keeps the frame loop going until then, for the time it is asked to wait, and says whether
// the activity got there. The run stops at the first step that fails, or at a class that the game assembly does
// not hold, and names it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android
{
    public sealed partial class LaunchResult
    {
        public Application Application { get; set; }
        public Activity Activity { get; set; }
        public List<string> Steps { get; } = new List<string>();
        public string StoppedAt { get; set; }
        public Exception Error { get; set; }
        public bool IntentMatched { get; set; }
        public bool Completed => StoppedAt == null;
        /// <summary>The activity reported its first usable screen drawn (ReportFullyDrawn), after FramesRun frames.</summary>
        public bool FullyDrawn { get; set; }
        public int FramesRun { get; set; }
    }

    public static partial class AndroidLauncher
    {
        public static Action<string> Log { get; set; } = Console.WriteLine;
        public const int DefaultFrames = 60;
        public static readonly TimeSpan FrameLength = TimeSpan.FromMilliseconds(16);

        public static LaunchResult Run(Assembly game, string uri = null, int frames = DefaultFrames) => Run(game, uri, frames, TimeSpan.Zero);

        /// <summary>Runs the start; after the frames, the frame loop goes on until the activity reports it is fully drawn, for up to the given time.</summary>
        public static LaunchResult Run(Assembly game, string uri, int frames, TimeSpan waitForFullyDrawn)
        {
            // The process's main thread: the caller's synchronization context (a test framework's) is not the app's.
            var callerContext = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return RunOnMainThread(game, uri, frames, waitForFullyDrawn);
            }
            finally
            {
                System.Threading.SynchronizationContext.SetSynchronizationContext(callerContext);
            }
        }

        private static LaunchResult RunOnMainThread(Assembly game, string uri, int frames, TimeSpan waitForFullyDrawn)
        {
            var result = new LaunchResult();
            Looper.PrepareMainLooper();

            var appType = FindType(game, t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            if (appType == null)
                return Stop(result, "find the [Application] class", NotBuilt(game, @"\[Application\s*\("));
            var appName = appType.GetCustomAttribute<ApplicationAttribute>().Name;
            if (appName != null && appName.Contains('.'))
                Context.DevicePackageName = Application.ProcessName = appName.Substring(0, appName.LastIndexOf('.'));

            var activityType = FindType(game, t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

            if (!Step(result, appType.Name + " created", () => result.Application = Create<Application>(appType))) return result;
            if (!Step(result, appType.Name + ".OnCreate", () => result.Application.OnCreate())) return result;

            if (activityType == null)
                return Stop(result, "find the MainLauncher activity", NotBuilt(game, @"MainLauncher\s*=\s*true"));

            Activity activity = null;
            if (!Step(result, activityType.Name + " created", () => result.Activity = activity = Create<Activity>(activityType))) return result;
            if (!Step(result, activityType.Name + ".OnCreate", () => activity.PerformCreate(null))) return result;
            if (!Step(result, activityType.Name + ".OnStart", activity.PerformStart)) return result;
            if (!Step(result, activityType.Name + ".OnResume", activity.PerformResume)) return result;
            activity.FullyDrawn += a =>
            {
                result.FullyDrawn = true;
                Log?.Invoke($"start: {activityType.Name} fully drawn after {result.FramesRun} frames");
            };
            if (!Step(result, frames + " frames", () => RunFrames(activity, frames, waitForFullyDrawn, result))) return result;
            if (!result.FullyDrawn)
                Log?.Invoke($"start: {activityType.Name} not fully drawn after {result.FramesRun} frames");

            if (uri != null)
            {
                var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)).AddCategory(Intent.CategoryBrowsable);
                result.IntentMatched = activityType.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Matches(intent));
                if (!result.IntentMatched)
                    return Stop(result, "deliver " + uri, new InvalidOperationException($"no [IntentFilter] of {activityType.Name} takes {intent}"));
                if (!Step(result, activityType.Name + ".OnNewIntent " + uri, () => activity.PerformNewIntent(intent))) return result;
            }

            if (!Step(result, activityType.Name + ".OnPause", activity.PerformPause)) return result;
            if (!Step(result, activityType.Name + ".OnStop", activity.PerformStop)) return result;
            Step(result, activityType.Name + ".OnDestroy", activity.PerformDestroy);
            return result;
        }

        // The engine's frame loop: the game the activity runs ticks once a frame (16 ms), the main looper's work
        // between; after the frames given, it goes on while the activity is not fully drawn and the wait lasts.
        private static void RunFrames(Activity activity, int frames, TimeSpan waitForFullyDrawn, LaunchResult result)
        {
            var game = (activity as Monosyne.Platform.Android.AndroidActivity)?.Game;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var waitUntil = TimeSpan.MaxValue;
            while (game != null)
            {
                if (result.FramesRun >= frames)
                {
                    if (waitUntil == TimeSpan.MaxValue) waitUntil = clock.Elapsed + waitForFullyDrawn;
                    if (activity.FullyDrawnAt != null || clock.Elapsed >= waitUntil) break;
                }

                var frameStart = clock.Elapsed;
                game.Tick(FrameLength);
                Looper.MainLooper.RunPending();
                result.FramesRun++;
                var rest = FrameLength - (clock.Elapsed - frameStart);
                if (rest > TimeSpan.Zero) System.Threading.Thread.Sleep(rest);
            }
        }

        private static bool Step(LaunchResult result, string name, Action action)
        {
            try
            {
                action();
                Looper.MainLooper.RunPending();
            }
            catch (Exception e)
            {
                Stop(result, name, e is TargetInvocationException t ? t.InnerException : e);
                return false;
            }
            result.Steps.Add(name);
            Log?.Invoke("start: " + name);
            return true;
        }

        private static LaunchResult Stop(LaunchResult result, string step, Exception error)
        {
            result.StoppedAt = step;
            result.Error = error;
            Log?.Invoke($"start stopped at: {step}: {error.GetType().Name}: {error.Message}");
            for (var inner = error.InnerException; inner != null; inner = inner.InnerException)
                Log?.Invoke($"  because: {inner.GetType().Name}: {inner.Message}");
            return result;
        }

        private static Type FindType(Assembly game, Func<Type, bool> match)
        {
            Type[] types;
            try { types = game.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.FirstOrDefault(match);
        }

        private static T Create<T>(Type type)
        {
            var javaCtor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return javaCtor != null
                ? (T)javaCtor.Invoke(new object[] { Java.Interop.JniHandles.NewHandle(), JniHandleOwnership.DoNotTransfer })
                : (T)Activator.CreateInstance(type, true);
        }

        // The class is in the sources but not in the assembly: name it and its file.
        private static Exception NotBuilt(Assembly game, string attributePattern)
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, game.GetName().Name + ".csproj"))) dir = dir.Parent;
            if (dir != null)
            {
                foreach (var file in Directory.EnumerateFiles(dir.FullName, "*.cs", SearchOption.AllDirectories))
                {
                    if (file.Contains(Path.DirectorySeparatorChar + "stubs" + Path.DirectorySeparatorChar)) continue;
                    var text = File.ReadAllText(file);
                    var m = Regex.Match(text, attributePattern + @"[\s\S]*?\bclass\s+(\w+)");
                    if (m.Success)
                        return new TypeLoadException($"{m.Groups[1].Value} ({Path.GetRelativePath(dir.FullName, file)}) is not built into {game.GetName().Name} yet");
                }
            }
            return new TypeLoadException($"{game.GetName().Name} holds no class with {attributePattern}");
        }
    }
}
