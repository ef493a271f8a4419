// Stand-in for Monosyne.Platform and Monosyne.Platform.Android (the engine's platform layer): the platform object
// the activity creates, its game view, and AndroidActivity, which creates the platform in OnCreate and the game
// (CreateGame) when its view first comes up (OnResume), then runs it. Plain: no GL surface, one thread.
using System;
using Monosyne.Platform;

namespace Monosyne.Platform
{
    public partial interface IPlatform
    {
        IGameView GameView { get; }
        Monosyne.Threading.IThreadEnvironment MainThreadEnvironment { get; }
        Monosyne.Threading.IThreadEnvironment GameThreadEnvironment { get; }
        Monosyne.Storage.IFileSystem FileSystem { get; }
        /// <summary>The device's on-screen keyboard.</summary>
        ISoftInput SoftInput { get; }
        Monosyne.Graphics.GraphicsDevice GraphicsDevice { get; }
        /// <summary>The touch screen the game's touches come from.</summary>
        Monosyne.Input.TouchPanel TouchPanel { get; }
        /// <summary>Where loading work runs (the stand-in has one thread: the game's).</summary>
        Monosyne.Threading.IThreadEnvironment LoadingThreadEnvironment { get; }
    }

    /// <summary>The on-screen keyboard: shown and hidden by the code (the stand-in has no screen to show it on).</summary>
    public interface ISoftInput
    {
        bool IsShown { get; }
        bool IsOpened => IsShown;
        event Action ShowingKeyboard;
        event Action HidingKeyboard;
        void Show();
        void Hide();
    }

    public class SoftInput : ISoftInput
    {
        public bool IsShown { get; private set; }
        public event Action ShowingKeyboard;
        public event Action HidingKeyboard;
        public void Show() { if (IsShown) return; IsShown = true; ShowingKeyboard?.Invoke(); }
        public void Hide() { if (!IsShown) return; IsShown = false; HidingKeyboard?.Invoke(); }
    }

    public partial interface IGameView
    {
        bool Fullscreen { get; set; }
        DisplayMode CurrentDisplayMode { get; }
        event Action<DisplayMode> DisplayModeChange;
    }

    /// <summary>The size of the screen the game draws on.</summary>
    public class DisplayMode
    {
        public DisplayMode(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        public Size Size => new Size(Width, Height);
    }

    public partial class PlatformOptions
    {
    }

    public partial class GameView : IGameView
    {
        public bool Fullscreen { get; set; }
        /// <summary>The screen size: the game's design size (1136x640) until the launcher changes it.</summary>
        public DisplayMode CurrentDisplayMode { get; private set; } = new DisplayMode(1136, 640);
        public event Action<DisplayMode> DisplayModeChange;
        public void ChangeDisplayMode(DisplayMode displayMode)
        {
            CurrentDisplayMode = displayMode;
            DisplayModeChange?.Invoke(displayMode);
        }
    }

    public partial class Platform : IPlatform
    {
        public PlatformOptions Options { get; }
        public IGameView GameView { get; } = new GameView();
        public Monosyne.Threading.IThreadEnvironment MainThreadEnvironment { get; }
        public Monosyne.Threading.IThreadEnvironment GameThreadEnvironment { get; }
        public Monosyne.Storage.IFileSystem FileSystem { get; } = new Monosyne.Storage.PlatformFileSystem();
        public ISoftInput SoftInput { get; } = new SoftInput();
        public Monosyne.Graphics.GraphicsDevice GraphicsDevice { get; } = new Monosyne.Graphics.GraphicsDevice();
        public Monosyne.Input.TouchPanel TouchPanel { get; } = new Monosyne.Input.TouchPanel();
        public Monosyne.Threading.IThreadEnvironment LoadingThreadEnvironment => GameThreadEnvironment;

        public Platform(PlatformOptions options)
        {
            Options = options;
            MainThreadEnvironment = GameThreadEnvironment = new Monosyne.Threading.LooperThreadEnvironment(global::Android.OS.Looper.MainLooper);
        }
    }
}

namespace Monosyne.Platform.Android
{
    public partial class AndroidPlatformOptions : PlatformOptions
    {
        public int OpenGlEsVersion { get; set; } = 2;
        public bool ProcessKeyPressesAsynchronously { get; set; }
        public bool ProcessPauseResumeAsynchronously { get; set; }
    }

    public partial class AndroidPlatform : Platform
    {
        public global::Android.App.Activity Activity { get; }

        public AndroidPlatform(global::Android.App.Activity activity, AndroidPlatformOptions options) : base(options)
        {
            Activity = activity;
        }
    }

    public abstract partial class AndroidActivity : global::Android.App.Activity
    {
        public IPlatform Platform { get; private set; }
        public Game Game { get; private set; }

        public virtual AndroidPlatformOptions CreatePlatformOptions() => new AndroidPlatformOptions();
        public abstract Game CreateGame(IPlatform platform);

        protected override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Platform = new AndroidPlatform(this, CreatePlatformOptions());
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (Game == null)
            {
                Game = CreateGame(Platform);
                Game.Run();
            }
            else
            {
                Game.Resume();
            }
        }

        protected override void OnPause()
        {
            Game?.Pause();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            Game?.Dispose();
            base.OnDestroy();
        }
    }
}
