// Stand-in for Java.Lang / Java.Util / Java.IO / Java.Net (Xamarin's bindings of the Java class library):
// Java.Lang.Object is the peer base class; its handle is a key of Java.Interop.JniHandles that finds the peer again.
// Thread runs on a .NET thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public partial class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public IntPtr Handle { get; private set; }
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        public virtual JniPeerMembers JniPeerMembers => _members;
        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
        protected virtual Type ThresholdType => GetType();
        /// <summary>
        /// Wraps the .NET type of this object, unlike Java, whose getClass gives the Java class of
        /// the peer.
        /// </summary>
        public Class Class => new Class(GetType());

        public Object() : this(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            SetHandle(JniHandles.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero) SetHandle(handle, transfer);
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            JniHandles.Set(value, this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => GetObject<T>(handle, transfer);
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class => JniHandles.Get(handle) as T;

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        /// <summary>
        /// Empty in this stub: the handle stays in JniHandles, unlike Xamarin's Object, which
        /// releases its Java reference when disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        public static explicit operator string(Object value) => value?.ToString();
    }

    // A value that is not a Java object (a string, a number), handed out where Java gives a java.lang.Object.
    public sealed partial class Boxed : Object
    {
        public object Value { get; }
        public Boxed(object value) { Value = value; }
        public static Object From(object value) => value as Object ?? (value == null ? null : value is int i ? new Integer(i) : value is long l ? new Long(l) : new Boxed(value));
        public override string ToString() => Value?.ToString();
    }

    public partial class Class : Object
    {
        public Type Type { get; }
        public Class(Type type) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { Type = type; SetHandle(JniHandles.NewHandle(this), JniHandleOwnership.DoNotTransfer); }
        /// <summary>
        /// Gives the .NET full type name, where Java's getName gives the Java class name, such as
        /// "java.lang.Object".
        /// </summary>
        public string Name => Type.FullName;
    }

    public partial interface IRunnable : IJavaObject { void Run(); }
    public partial interface IComparable : IJavaObject { int CompareTo(Object o); }
    public partial interface ICharSequence : IJavaObject { }

    public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
    {
        public IntPtr Handle { get; }
        public JniObjectReference PeerReference => new JniObjectReference(Handle);
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        public Throwable() { Handle = JniHandles.NewHandle(this); }
        public Throwable(string message) : base(message) { Handle = JniHandles.NewHandle(this); }
        public Throwable(string message, System.Exception inner) : base(message, inner) { Handle = JniHandles.NewHandle(this); }
        protected Throwable(IntPtr handle, JniHandleOwnership transfer) { Handle = handle == IntPtr.Zero ? JniHandles.NewHandle(this) : handle; JniHandles.Set(Handle, this); }
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => JniHandles.Set(value, this);
        /// <summary>
        /// Empty in this stub: nothing is released, and the handle stays in JniHandles.
        /// </summary>
        public void Dispose() { }
    }

    public partial class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        protected Exception(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        protected RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public partial class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        protected Error(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
    }

    public abstract partial class Enum : Object
    {
        protected Enum(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }

    public partial class StackTraceElement : Object
    {
        public string Text { get; }
        public StackTraceElement(string text) { Text = text; }
        public override string ToString() => Text;
    }

    // A Java thread on a .NET thread: Start runs Run() on it; Sleep throws InterruptedException when interrupted.
    public partial class Thread : Object, IRunnable
    {
        public enum State { New, Runnable, Terminated }

        private static readonly List<Thread> Started = new List<Thread>();
        [ThreadStatic] private static Thread _current;
        private System.Threading.Thread _thread;
        private volatile bool _interrupted;
        private readonly IRunnable _target;

        public Thread() { }
        public Thread(IRunnable target) { _target = target; }
        public Thread(Action action) { _target = new Runnable(action); }

        public string Name { get; set; } = "Thread";
        public bool Daemon { get; set; }
        /// <summary>
        /// Priority is stored but never applied to the .NET thread that Start creates, unlike
        /// Java's setPriority.
        /// </summary>
        public int Priority { get; set; } = 5;
        public long Id => _thread?.ManagedThreadId ?? 0;
        public bool IsInterrupted => _interrupted;
        public bool IsAlive => _thread?.IsAlive ?? false;

        public virtual void Run() => _target?.Run();

        public void Start()
        {
            _thread = new System.Threading.Thread(() => { _current = this; Run(); }) { Name = Name, IsBackground = Daemon };
            lock (Started) Started.Add(this);
            _thread.Start();
        }

        public void Interrupt() { _interrupted = true; _thread?.Interrupt(); }
        public State GetState() => _thread == null ? State.New : _thread.IsAlive ? State.Runnable : State.Terminated;
        /// <summary>
        /// Always empty in this stub, where Java returns the thread's current frames.
        /// </summary>
        public StackTraceElement[] GetStackTrace() => Array.Empty<StackTraceElement>();

        public static Thread CurrentThread() => _current ??= new Thread { Name = System.Threading.Thread.CurrentThread.Name ?? "main", _thread = System.Threading.Thread.CurrentThread };

        public static IDictionary<Thread, StackTraceElement[]> AllStackTraces
        {
            get { lock (Started) return Started.Where(t => t.IsAlive).ToDictionary(t => t, t => t.GetStackTrace()); }
        }

        public static void Sleep(long millis)
        {
            try { System.Threading.Thread.Sleep((int)millis); }
            catch (System.Threading.ThreadInterruptedException) { throw new InterruptedException(); }
        }
    }

    // Runtime.Exec runs the command on this machine's shell; its output is the process's InputStream.
    public partial class Runtime : Object
    {
        private static readonly Runtime Current = new Runtime();
        public static Runtime GetRuntime() => Current;

        public Process Exec(string command)
        {
            // Java's exec splits the whole command at whitespace; here only the first space
            // splits, and .NET parses the rest itself, so quotes group words. A missing program
            // throws Win32Exception, not IOException as in Java and as in ProcessBuilder.Start
            // below.
            var parts = command.Split(' ', 2);
            var psi = new System.Diagnostics.ProcessStartInfo(parts[0], parts.Length > 1 ? parts[1] : "")
            {
                RedirectStandardOutput = true, UseShellExecute = false
            };
            return new Process(System.Diagnostics.Process.Start(psi));
        }
    }

    public partial class Process : Object
    {
        private readonly System.Diagnostics.Process _process;
        internal Process(System.Diagnostics.Process process) { _process = process; }
        public System.IO.Stream InputStream => _process.StandardOutput.BaseStream;
        public int WaitFor() { _process.WaitForExit(); return _process.ExitCode; }
        public async System.Threading.Tasks.Task<int> WaitForAsync() { await _process.WaitForExitAsync().ConfigureAwait(false); return _process.ExitCode; }
        public void Destroy() { if (!_process.HasExited) _process.Kill(); }
    }

    // ProcessBuilder.Start runs the command on this machine; a program that is not here fails as Java's does (IOException).
    public partial class ProcessBuilder : Object
    {
        private string[] _command = new string[0];

        public ProcessBuilder Command(params string[] command) { _command = command; return this; }

        public Process Start()
        {
            var psi = new System.Diagnostics.ProcessStartInfo(_command[0]) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var argument in _command.Skip(1)) psi.ArgumentList.Add(argument);
            try { return new Process(System.Diagnostics.Process.Start(psi)); }
            catch (System.ComponentModel.Win32Exception e) { throw new Java.IO.IOException(e.Message); }
        }
    }

    public partial class Runnable : Object, IRunnable
    {
        private readonly Action _action;
        public Runnable(Action action) { _action = action; }
        public void Run() => _action?.Invoke();
    }
}

namespace Java.Util
{
    public partial interface IComparator : IJavaObject { int Compare(Java.Lang.Object a, Java.Lang.Object b); }

    public partial class ArrayList : JavaList
    {
        public ArrayList() { }
        public ArrayList(System.Collections.IEnumerable items) : base(items) { }
        public int Size() => Count;
        public Java.Lang.Object Get(int index) => Java.Lang.Boxed.From(this[index]);
    }
}

namespace Java.Util.Concurrent
{
    public partial interface IBlockingQueue : IJavaObject { }
}

namespace Java.IO
{
    public partial class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        protected IOException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}

namespace Java.IO
{
    public partial class Reader : Java.Lang.Object
    {
        internal readonly System.IO.TextReader Text;
        protected Reader(System.IO.TextReader text) { Text = text; }
        public void Close() => Text.Dispose();
    }

    public partial class InputStreamReader : Reader
    {
        public InputStreamReader(System.IO.Stream stream) : base(new System.IO.StreamReader(stream)) { }
    }

    public partial class BufferedReader : Reader
    {
        public BufferedReader(Reader reader) : base(reader.Text) { }
        public string ReadLine() => Text.ReadLine();
    }

    public partial class RandomAccessFile : Java.Lang.Object
    {
        private readonly System.IO.StreamReader _reader;
        /// <summary>
        /// The mode is ignored, and the file is opened for reading only, unlike Java, where "rw"
        /// creates a missing file and allows writing.
        /// </summary>
        public RandomAccessFile(string name, string mode) { _reader = new System.IO.StreamReader(System.IO.File.OpenRead(name)); }
        public string ReadLine() => _reader.ReadLine();
        public void Close() => _reader.Dispose();
    }

    public partial class File : Java.Lang.Object
    {
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public File(string path) { Path = path; }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        /// <summary>
        /// Always returns true, and throws if the directory cannot be made, unlike Java, which
        /// returns false when the directory already exists or cannot be created.
        /// </summary>
        public bool Mkdirs() { System.IO.Directory.CreateDirectory(Path); return true; }
        public override string ToString() => Path;
    }
}

namespace Java.Net
{
    public partial class URL : Java.Lang.Object
    {
        public string Spec { get; }
        public URL(string spec) { Spec = spec; }
        public override string ToString() => Spec;
    }
}
