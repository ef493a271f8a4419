// Stand-in for the Monosyne engine's core types (namespace Monosyne): geometry, colour, Unit, frame pulse, timers.
// Plain: values keep what the code sets; the frame pulse ticks when the launcher calls Tick; actions started on it finish at once.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;

namespace Monosyne
{
    public struct Vector2D : IEquatable<Vector2D>
    {
        public float X, Y;
        public Vector2D(float x, float y) { X = x; Y = y; }
        public Vector2D(float value) { X = value; Y = value; }
        public Vector2D(Vector2D v) { X = v.X; Y = v.Y; }
        public static readonly Vector2D Zero = new Vector2D(0, 0);
        public static readonly Vector2D One = new Vector2D(1, 1);
        public static readonly Vector2D Infinity = new Vector2D(float.PositiveInfinity, float.PositiveInfinity);
        public float Length() => (float)System.Math.Sqrt(X * X + Y * Y);
        public float LengthSquared() => X * X + Y * Y;
        public static float Distance(Vector2D a, Vector2D b) => (a - b).Length();
        public static Vector2D Multiply(Vector2D a, float f) => a * f;
        public static void Multiply(ref Vector2D a, float f, out Vector2D result) => result = a * f;
        public Point ToPoint() => new Point((int)X, (int)Y);
        /// <summary>The vector's direction, in degrees from the X axis.</summary>
        public double CalculateToAngle() => System.Math.Atan2(Y, X) * 180.0 / System.Math.PI;
        public static Vector2D Multiply(Vector2D a, Vector2D b) => new Vector2D(a.X * b.X, a.Y * b.Y);
        public static Vector2D Divide(Vector2D a, float f) => a / f;
        public static Vector2D Divide(Vector2D a, Vector2D b) => new Vector2D(a.X / b.X, a.Y / b.Y);
        public static Vector2D LinearInterpolation(Vector2D a, Vector2D b, float t) => a + (b - a) * t;
        public static readonly Func<Vector2D, Vector2D, float, Vector2D> LinearInterpolationDelegate = LinearInterpolation;
        public static Vector2D SquaredBezierInterpolation(Vector2D a, Vector2D c, Vector2D b, float t)
            => a * ((1 - t) * (1 - t)) + c * (2 * t * (1 - t)) + b * (t * t);
        public static Vector2D CubicBezierInterpolation(Vector2D a, Vector2D c1, Vector2D c2, Vector2D b, float t)
        {
            var u = 1 - t;
            return a * (u * u * u) + c1 * (3 * u * u * t) + c2 * (3 * u * t * t) + b * (t * t * t);
        }
        public void Normalize() { var l = Length(); if (l > 0) { X /= l; Y /= l; } }
        public static Vector2D operator +(Vector2D a, Vector2D b) => new Vector2D(a.X + b.X, a.Y + b.Y);
        public static Vector2D operator -(Vector2D a, Vector2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);
        public static Vector2D operator -(Vector2D a) => new Vector2D(-a.X, -a.Y);
        public static Vector2D operator *(Vector2D a, float f) => new Vector2D(a.X * f, a.Y * f);
        public static Vector2D operator *(float f, Vector2D a) => new Vector2D(a.X * f, a.Y * f);
        public static Vector2D operator *(Vector2D a, Vector2D b) => new Vector2D(a.X * b.X, a.Y * b.Y);
        public static Vector2D operator /(Vector2D a, float f) => new Vector2D(a.X / f, a.Y / f);
        public static Vector2D operator /(Vector2D a, Vector2D b) => new Vector2D(a.X / b.X, a.Y / b.Y);
        public static bool operator ==(Vector2D a, Vector2D b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Vector2D a, Vector2D b) => !(a == b);
        public static implicit operator Vector2D(Size s) => new Vector2D(s.Width, s.Height);
        public bool Equals(Vector2D o) => this == o;
        public override bool Equals(object obj) => obj is Vector2D v && Equals(v);
        public override int GetHashCode() => X.GetHashCode() * 397 ^ Y.GetHashCode();
        public override string ToString() => "{X:" + X + " Y:" + Y + "}";
    }

    public struct Point : IEquatable<Point>
    {
        public int X, Y;
        public Point(int x, int y) { X = x; Y = y; }
        public static readonly Point Zero = new Point(0, 0);
        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y);
        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y);
        public static bool operator ==(Point a, Point b) => a.X == b.X && a.Y == b.Y;
        public static bool operator !=(Point a, Point b) => !(a == b);
        public static implicit operator Vector2D(Point p) => new Vector2D(p.X, p.Y);
        public bool Equals(Point o) => this == o;
        public override bool Equals(object obj) => obj is Point p && Equals(p);
        public override int GetHashCode() => X * 397 ^ Y;
        public override string ToString() => "{X:" + X + " Y:" + Y + "}";
    }

    public struct Size : IEquatable<Size>
    {
        public int Width, Height;
        public Size(int width, int height) { Width = width; Height = height; }
        public Size(float width, float height) { Width = (int)width; Height = (int)height; }
        public static readonly Size Empty = new Size(0, 0);
        public static bool operator ==(Size a, Size b) => a.Width == b.Width && a.Height == b.Height;
        public static bool operator !=(Size a, Size b) => !(a == b);
        public static Size operator *(Size a, float f) => new Size(a.Width * f, a.Height * f);
        public static Size operator /(Size a, float f) => new Size(a.Width / f, a.Height / f);
        public bool Equals(Size o) => this == o;
        public override bool Equals(object obj) => obj is Size s && Equals(s);
        public override int GetHashCode() => Width * 397 ^ Height;
        public override string ToString() => "{Width:" + Width + " Height:" + Height + "}";
    }

    /// <summary>A rectangle: position and whole-pixel size (a class, so a node's bounds can be changed in place).</summary>
    public class Rectangle : IEquatable<Rectangle>
    {
        public float X, Y;
        public int Width, Height;
        public Rectangle() { }
        public Rectangle(float x, float y, float width, float height) { X = x; Y = y; Width = (int)width; Height = (int)height; }
        public Rectangle(Vector2D position, Size size) : this(position.X, position.Y, size.Width, size.Height) { }
        public Rectangle(Vector2D position, Vector2D size) : this(position.X, position.Y, size.X, size.Y) { }
        public Rectangle(Size size) : this(0, 0, size.Width, size.Height) { }
        public static Rectangle Empty => new Rectangle();
        public Vector2D Position { get => new Vector2D(X, Y); set { X = value.X; Y = value.Y; } }
        public Size Size() => new Size(Width, Height);
        public float Left => X;
        public float Top => Y;
        public float Right() => X + Width;
        public float Bottom() => Y + Height;
        public Vector2D Center => new Vector2D(X + Width / 2, Y + Height / 2);
        public static bool IsValueZero(ref Rectangle rectangle) => rectangle == null || (rectangle.Width == 0 && rectangle.Height == 0);
        public bool Contains(Vector2D p) => p.X >= X && p.Y >= Y && p.X <= X + Width && p.Y <= Y + Height;
        public bool Contains(float x, float y) => Contains(new Vector2D(x, y));
        public bool Intersects(Rectangle r) => r.X < X + Width && X < r.X + r.Width && r.Y < Y + Height && Y < r.Y + r.Height;
        public static bool operator ==(Rectangle a, Rectangle b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        public static bool operator !=(Rectangle a, Rectangle b) => !(a == b);
        public bool Equals(Rectangle o) => !ReferenceEquals(o, null) && X == o.X && Y == o.Y && Width == o.Width && Height == o.Height;
        public override bool Equals(object obj) => obj is Rectangle r && Equals(r);
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() * 7 ^ Width.GetHashCode() * 13 ^ Height.GetHashCode() * 31;
    }

    /// <summary>A 2D affine transform (a, b, c, d, tx, ty).</summary>
    public struct Matrix2D
    {
        public float A, B, C, D, Tx, Ty;
        public Matrix2D(float a, float b, float c, float d, float tx, float ty) { A = a; B = b; C = c; D = d; Tx = tx; Ty = ty; }
        public static readonly Matrix2D Identity = new Matrix2D(1, 0, 0, 1, 0, 0);
    }

    public partial struct RectangleF
    {
        public float X, Y, Width, Height;
        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
        public static implicit operator Rectangle(RectangleF r) => new Rectangle(r.X, r.Y, r.Width, r.Height);
        public Rectangle ToRectangle() => this;
        public static Rectangle ToRectangle(RectangleF r) => r;
        public static implicit operator RectangleF(Rectangle r) => r == null ? default(RectangleF) : new RectangleF(r.X, r.Y, r.Width, r.Height);
    }

    public struct Color : IEquatable<Color>
    {
        public byte R, G, B, A;
        // the engine's Color takes ints or floats (bytes go to the int one, so (byte, byte, byte, 0xFF) is not ambiguous)
        internal Color(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; A = a; }
        public Color(int r, int g, int b, int a = 255) : this((byte)r, (byte)g, (byte)b, (byte)a) { }
        public Color(float r, float g, float b, float a = 1f) : this((byte)(r * 255), (byte)(g * 255), (byte)(b * 255), (byte)(a * 255)) { }
        public Color(Color c, float alpha) : this(c.R, c.G, c.B, (byte)(alpha * 255)) { }
        public static readonly Color White = new Color(255, 255, 255);
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color Red = new Color(255, 0, 0);
        public static readonly Color Green = new Color(0, 255, 0);
        public static readonly Color Blue = new Color(0, 0, 255);
        public static readonly Color Yellow = new Color(255, 255, 0);
        public static readonly Color Gray = new Color(128, 128, 128);
        public static readonly Color Transparent = new Color(0, 0, 0, 0);
        public static bool operator ==(Color a, Color b) => a.Equals(b);
        public static bool operator !=(Color a, Color b) => !a.Equals(b);
        public static Color operator *(Color c, float f) => new Color((byte)(c.R * f), (byte)(c.G * f), (byte)(c.B * f), (byte)(c.A * f));
        public bool Equals(Color o) => R == o.R && G == o.G && B == o.B && A == o.A;
        public override bool Equals(object obj) => obj is Color c && Equals(c);
        public override int GetHashCode() => R | G << 8 | B << 16 | A << 24;
        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}{A:X2}";
    }

    /// <summary>A value-less result (Task&lt;Unit&gt; and the like).</summary>
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Nothing = new Unit();
        public static readonly Task<Unit> CompletedTask = Task.FromResult(Nothing);
        public bool Equals(Unit other) => true;
        public override bool Equals(object obj) => obj is Unit;
        public override int GetHashCode() => 0;
        public override string ToString() => "()";
    }

    public class GameTime
    {
        public GameTime() { }
        public GameTime(TimeSpan elapsedTime, TimeSpan totalTime) { ElapsedTime = elapsedTime; TotalTime = totalTime; }
        /// <summary>Time since the previous frame.</summary>
        public TimeSpan ElapsedTime { get; set; }
        public TimeSpan TotalTime { get; set; }
        public TimeSpan ElapsedGameTime => ElapsedTime;
        public TimeSpan TotalGameTime => TotalTime;
    }

    /// <summary>The frame loop: code subscribes FramePulsate and starts actions on it.</summary>
    public interface IFramePulse
    {
        event Action<float> FramePulsate;
        /// <summary>Runs the action; true once it has run to its end.</summary>
        Task<bool> StartActionAsync(AbstractAction action, CancellationToken token = default(CancellationToken));
        /// <summary>Runs the action; true once it has run to its end, false when it was cancelled.</summary>
        Task<bool> StartActionSafeAsync(AbstractAction action, CancellationToken token = default(CancellationToken));
        void StartAction(AbstractAction action);
    }

    /// <summary>The frame pulse a launcher ticks; actions run to their end at once.</summary>
    public class FramePulse : IFramePulse
    {
        public static readonly FramePulse Default = new FramePulse();
        private readonly List<Action> _nextFrame = new List<Action>();
        public event Action<float> FramePulsate;
        public TimeSpan TotalTime { get; private set; }
        public long FrameCount { get; private set; }
        /// <summary>The thread that ticks the frames (the game's main thread).</summary>
        public Thread TickThread { get; private set; }

        /// <summary>One frame: runs what waits for the next frame and raises FramePulsate.</summary>
        public void Tick(float elapsedMs)
        {
            TickThread = Thread.CurrentThread;
            FrameCount++;
            TotalTime += TimeSpan.FromMilliseconds(elapsedMs);
            Action[] pending;
            lock (_nextFrame) { pending = _nextFrame.ToArray(); _nextFrame.Clear(); }
            foreach (var a in pending) a();
            FramePulsate?.Invoke(elapsedMs);
        }

        public void NextFrame(Action action) { lock (_nextFrame) _nextFrame.Add(action); }

        /// <summary>Completes on the next tick; at once when the pulse has never ticked (no frame loop runs).</summary>
        public Task NextFrameAsync()
        {
            if (FrameCount == 0) return Task.CompletedTask;
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            NextFrame(() => tcs.TrySetResult(true));
            return tcs.Task;
        }

        public void StartAction(AbstractAction action) => action?.RunToEnd();

        /// <summary>Runs the action to its end (awaiting the tasks it hands work to).</summary>
        public async Task<bool> StartActionAsync(AbstractAction action, CancellationToken token = default(CancellationToken))
        {
            token.ThrowIfCancellationRequested();
            if (action != null) await action.RunToEndAsync();
            return true;
        }

        /// <summary>Like StartActionAsync, but a cancelled action just ends.</summary>
        public async Task<bool> StartActionSafeAsync(AbstractAction action, CancellationToken token = default(CancellationToken))
        {
            if (token.IsCancellationRequested) return false;
            if (action == null) return true;
            try { await action.RunToEndAsync(); return true; }
            catch (OperationCanceledException) { return false; }
        }
    }

    /// <summary>A frame pulse that only its owner ticks (Tick), for actions run outside the game's frame loop.</summary>
    public class ManualFramePulse : FramePulse { }

    /// <summary>A timer counted in frame-pulse milliseconds; Wait completes at once (the stand-in does not sleep).</summary>
    public class GameTimer : IDisposable
    {
        public enum TimerMode { Once, Oneshot = Once, OneShot = Once, Countdown = Once, Repeat, Loop = Repeat, Cyclical = Repeat }
        /// <summary>The pulse timers run on when none is given.</summary>
        public static IFramePulse DefaultPulser { get; set; } = FramePulse.Default;
        private readonly IFramePulse _pulse;
        private float _left;
        /// <summary>A timer runs from when it is made (the code that wants it later stops it at once, as 280's close timer).</summary>
        public GameTimer(float intervalMs, TimerMode mode = TimerMode.Once, IFramePulse pulse = null)
        {
            Interval = intervalMs; Mode = mode; _pulse = pulse ?? DefaultPulser;
            Start();
        }
        public GameTimer(float firstMs, float intervalMs, IFramePulse pulse = null) : this(intervalMs, TimerMode.Repeat, pulse) { _left = firstMs; }
        public GameTimer(float intervalMs, IFramePulse pulse, TimerMode mode = TimerMode.Once) : this(intervalMs, mode, pulse) { }
        public float Interval { get; set; }
        public TimerMode Mode { get; set; }
        public bool IsRunning { get; private set; }
        public event Action Elapsed;
        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            if (_left <= 0) _left = Interval;
            _pulse.FramePulsate += OnPulse;
        }
        public void Stop() { IsRunning = false; _pulse.FramePulsate -= OnPulse; }
        public void Reset() { _left = Interval; }
        public void ResetTo(float ms) { Interval = ms; _left = ms; }
        private void OnPulse(float ms)
        {
            _left -= ms;
            if (_left > 0) return;
            if (Mode == TimerMode.Once) Stop(); else _left += Interval;
            Elapsed?.Invoke();
        }
        public void Dispose() => Stop();

        /// <summary>(The code names the token either way.)</summary>
        public static Task Wait(float ms, IFramePulse pulse = null, CancellationToken cancellationToken = default(CancellationToken), CancellationToken token = default(CancellationToken))
            => cancellationToken.IsCancellationRequested ? Task.FromCanceled(cancellationToken)
                : token.IsCancellationRequested ? Task.FromCanceled(token) : Task.CompletedTask;
        public static Task Wait(TimeSpan time, IFramePulse pulse = null, CancellationToken cancellationToken = default(CancellationToken))
            => Wait((float)time.TotalMilliseconds, pulse, cancellationToken);
    }
}

namespace Monosyne
{
    /// <summary>What a node knows of the running game (the launcher's game object gives it).</summary>
    public interface IGame
    {
        IFramePulse FramePulse { get; }
        Task NextFrameActionPass { get; }
    }
}
