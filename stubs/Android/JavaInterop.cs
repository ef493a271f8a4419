// Stand-in for Java.Interop (Xamarin's JNI layer). No Java VM here: a "JNI handle" is a key into
// JniHandles, a table of the managed peers and values that the code hands over; JNI calls of
// binding classes reach no Java and return defaults.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Java.Interop
{
    // Peers (Java.Lang.Object) stay while the program runs, as a Java reference would keep them for callbacks;
    // values handed over as handles (strings, arrays, collections) are held until their local reference is deleted.
    public static partial class JniHandles
    {
        private static long _next;
        private static readonly ConcurrentDictionary<IntPtr, object> Table = new ConcurrentDictionary<IntPtr, object>();

        public static IntPtr NewHandle(object value = null)
        {
            var handle = new IntPtr(Interlocked.Increment(ref _next));
            if (value != null) Set(handle, value);
            return handle;
        }

        public static void Set(IntPtr handle, object value)
        {
            if (handle != IntPtr.Zero) Table[handle] = value is IJavaPeerable ? new Peer(value) : value;
        }

        public static object Get(IntPtr handle)
        {
            if (handle == IntPtr.Zero || !Table.TryGetValue(handle, out var v)) return null;
            return v is Peer p ? p.Value : v;
        }

        public static void DeleteValue(IntPtr handle)
        {
            if (Table.TryGetValue(handle, out var v) && !(v is Peer)) Table.TryRemove(handle, out _);
        }

        private sealed class Peer
        {
            public readonly object Value;
            public Peer(object value) { Value = value; }
        }
    }

    public partial interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
    }

    public partial struct JniObjectReference
    {
        public IntPtr Handle { get; }
        public bool IsValid => Handle != IntPtr.Zero;
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        /// <summary>
        /// Unlike Java.Interop's reference, which keeps its reference type, this stub drops the
        /// type argument, so a reference carries no Local, Global or WeakGlobal kind.
        /// </summary>
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type) { Handle = handle; }
    }

    public enum JniObjectReferenceType { Invalid, Local, Global, WeakGlobal }

    // A JNI argument: a reference (handle) or a primitive value (kept as long/double bits), unmanaged for stackalloc.
    public partial struct JniArgumentValue
    {
        public readonly IntPtr Ref;
        public readonly long Long;
        public readonly double Double;
        public JniArgumentValue(IntPtr value) { Ref = value; Long = 0; Double = 0; }
        public JniArgumentValue(JniObjectReference value) : this(value.Handle) { }
        public JniArgumentValue(bool value) : this((long)(value ? 1 : 0)) { }
        public JniArgumentValue(sbyte value) : this((long)value) { }
        public JniArgumentValue(char value) : this((long)value) { }
        public JniArgumentValue(short value) : this((long)value) { }
        public JniArgumentValue(int value) : this((long)value) { }
        public JniArgumentValue(long value) { Ref = IntPtr.Zero; Long = value; Double = value; }
        public JniArgumentValue(float value) : this((double)value) { }
        public JniArgumentValue(double value) { Ref = IntPtr.Zero; Long = (long)value; Double = value; }
    }

    public partial class JniType
    {
        public JniObjectReference PeerReference { get; }
        public string Name { get; }
        public JniType(string name) { Name = name; PeerReference = new JniObjectReference(JniHandles.NewHandle(name)); }
    }

    public partial class JniPeerMembers
    {
        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; } = new JniStaticMethods();
        public JniInstanceFields InstanceFields { get; } = new JniInstanceFields();
        public JniStaticFields StaticFields { get; } = new JniStaticFields();

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods();
            StaticMethods.ClassName = jniPeerTypeName;
        }

        // No Java: creating the peer gives a fresh handle; every call returns the default of its type.
        public sealed partial class JniInstanceMethods
        {
            public unsafe JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* args) => new JniObjectReference(JniHandles.NewHandle());
            public unsafe void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* args) { }
            public unsafe void InvokeVirtualVoidMethod(string m, IJavaPeerable self, JniArgumentValue* args) { }
            public unsafe void InvokeNonvirtualVoidMethod(string m, IJavaPeerable self, JniArgumentValue* args) { }
            public unsafe void InvokeAbstractVoidMethod(string m, IJavaPeerable self, JniArgumentValue* args) { }
            public unsafe JniObjectReference InvokeVirtualObjectMethod(string m, IJavaPeerable self, JniArgumentValue* args) => default;
            public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string m, IJavaPeerable self, JniArgumentValue* args) => default;
            public unsafe JniObjectReference InvokeAbstractObjectMethod(string m, IJavaPeerable self, JniArgumentValue* args) => default;
            public unsafe int InvokeVirtualInt32Method(string m, IJavaPeerable self, JniArgumentValue* args) => 0;
            public unsafe int InvokeNonvirtualInt32Method(string m, IJavaPeerable self, JniArgumentValue* args) => 0;
            public unsafe int InvokeAbstractInt32Method(string m, IJavaPeerable self, JniArgumentValue* args) => 0;
            public unsafe long InvokeVirtualInt64Method(string m, IJavaPeerable self, JniArgumentValue* args) => 0;
            public unsafe long InvokeNonvirtualInt64Method(string m, IJavaPeerable self, JniArgumentValue* args) => 0;
            public unsafe bool InvokeVirtualBooleanMethod(string m, IJavaPeerable self, JniArgumentValue* args) => false;
            public unsafe bool InvokeNonvirtualBooleanMethod(string m, IJavaPeerable self, JniArgumentValue* args) => false;
            public unsafe bool InvokeAbstractBooleanMethod(string m, IJavaPeerable self, JniArgumentValue* args) => false;
        }

        public sealed partial class JniStaticMethods
        {
            public unsafe void InvokeVoidMethod(string m, JniArgumentValue* args) => JavaSide.TryInvokeStatic(ClassName, m, args, out _);
            public unsafe JniObjectReference InvokeObjectMethod(string m, JniArgumentValue* args) => default;
            public unsafe int InvokeInt32Method(string m, JniArgumentValue* args) => 0;
            public unsafe bool InvokeBooleanMethod(string m, JniArgumentValue* args) => false;
        }

        public sealed partial class JniInstanceFields
        {
            /// <summary>
            /// Field reads give defaults and SetValue stores nothing in this stub, where
            /// Java.Interop reads and writes the Java object's field.
            /// </summary>
            public JniObjectReference GetObjectValue(string field, IJavaPeerable self) => default;
            public int GetInt32Value(string field, IJavaPeerable self) => 0;
            public bool GetBooleanValue(string field, IJavaPeerable self) => false;
            public void SetValue(string field, IJavaPeerable self, JniObjectReference value) { }
            public void SetValue(string field, IJavaPeerable self, int value) { }
            public void SetValue(string field, IJavaPeerable self, bool value) { }
        }

        public sealed partial class JniStaticFields
        {
            public JniObjectReference GetObjectValue(string field) => default;
            public int GetInt32Value(string field) => 0;
            public bool GetBooleanValue(string field) => false;
        }
    }

    public enum JniVersion { v1_6 = 0x00010006 }

    public static partial class JniEnvironment
    {
        public static class References
        {
            public static int GetJavaVM(out IntPtr invocationPointer) { invocationPointer = IntPtr.Zero; return 0; }
        }

        public static class Runtime
        {
            /// <summary>
            /// Fixed at JNI 1.6 in this stub, where Java.Interop reports the running VM's JNI
            /// version.
            /// </summary>
            public static JniVersion JniVersion => JniVersion.v1_6;
        }
    }
}
