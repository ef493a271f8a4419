// Stand-in for Android.Runtime (Xamarin.Android's runtime: JNIEnv, Register, the Java collections).
// No Java VM: handles are keys of Java.Interop.JniHandles, so what is handed over as a handle is read back;
// method calls through JNIEnv reach no Java and return defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor
                    | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = false)]
    public partial class RegisterAttribute : Attribute
    {
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public partial class JavaTypeParametersAttribute : Attribute
    {
        public string[] TypeParameters { get; }
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public partial class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    public partial interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    // A JNI value: a reference (handle) or a primitive (kept as long/double bits), unmanaged for stackalloc.
    public partial struct JValue
    {
        public readonly IntPtr Ref;
        public readonly long Long;
        public readonly double Double;
        public JValue(IntPtr value) { Ref = value; Long = 0; Double = 0; }
        public JValue(bool value) : this((long)(value ? 1 : 0)) { }
        public JValue(int value) : this((long)value) { }
        public JValue(long value) { Ref = IntPtr.Zero; Long = value; Double = value; }
        public JValue(float value) : this((double)value) { }
        public JValue(double value) { Ref = IntPtr.Zero; Long = (long)value; Double = value; }
        public JValue(IJavaObject value) : this(value?.Handle ?? IntPtr.Zero) { }
    }

    public partial class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType) { }
    }

    public static partial class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unwrapped, so its exceptions reach the caller directly;
        /// Xamarin.Android wraps it to route uncaught exceptions to its unhandled-exception
        /// handling.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public static partial class JNIEnv
    {
        public static IntPtr Handle => IntPtr.Zero;

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JniHandles.NewHandle(text);
        public static string GetString(IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get(handle) as string;
        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JniHandles.NewHandle(array);
        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType) => JniHandles.Get(handle) as Array;
        public static void CopyArray<T>(IntPtr src, T[] dest) { if (JniHandles.Get(src) is T[] a) Array.Copy(a, dest, Math.Min(a.Length, dest.Length)); }
        public static void CopyArray<T>(T[] src, IntPtr dest) { if (JniHandles.Get(dest) is T[] a) Array.Copy(src, a, Math.Min(a.Length, src.Length)); }
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static IntPtr ToLocalJniHandle(object value) => value is IJavaObject j ? j.Handle : value == null ? IntPtr.Zero : JniHandles.NewHandle(value);
        public static IntPtr ToJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static void DeleteLocalRef(IntPtr handle) => JniHandles.DeleteValue(handle);
        public static void DeleteGlobalRef(IntPtr handle) { }
        /// <summary>
        /// The same handle is returned and deleting it does nothing; JNI NewGlobalRef creates a
        /// separate reference that DeleteGlobalRef must free.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle) => handle;
        /// <summary>
        /// Any name gets a fresh handle holding that name, even a name no class has; JNI FindClass
        /// fails for an unknown class.
        /// </summary>
        public static IntPtr FindClass(string name) => JniHandles.NewHandle(name);
        public static IntPtr GetObjectClass(IntPtr handle) => JniHandles.NewHandle(JniHandles.Get(handle)?.GetType().FullName);
        public static string GetClassNameFromInstance(IntPtr handle) => JniHandles.Get(handle)?.GetType().FullName;
        /// <summary>
        /// Any handle that still holds a value counts as an instance, whatever the class; JNI
        /// checks the object's class against klass.
        /// </summary>
        public static bool IsInstanceOf(IntPtr handle, IntPtr klass) => JniHandles.Get(handle) != null;
        /// <summary>
        /// This gives the managed full name with slashes; Xamarin.Android derives the Java name
        /// from [Register] and its own naming rules.
        /// </summary>
        public static string GetJniName(Type type) => type?.FullName?.Replace('.', '/');
        public static IntPtr GetMethodID(IntPtr klass, string name, string signature) => JavaSide.MethodId(name, signature);
        public static unsafe void CallVoidMethod(IntPtr self, IntPtr method, JValue* args) => JavaSide.TryInvoke(self, method, args, out _);
        public static void CallVoidMethod(IntPtr self, IntPtr method) { }
        public static unsafe IntPtr CallObjectMethod(IntPtr self, IntPtr method, JValue* args) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr self, IntPtr method) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr self, IntPtr method, params JValue[] args) => IntPtr.Zero;
        public static unsafe int CallIntMethod(IntPtr self, IntPtr method, JValue* args) => 0;
        public static int CallIntMethod(IntPtr self, IntPtr method) => 0;
        public static unsafe bool CallBooleanMethod(IntPtr self, IntPtr method, JValue* args) => false;
        public static bool CallBooleanMethod(IntPtr self, IntPtr method) => false;
    }

    public static partial class TypeManager
    {
        private static readonly Dictionary<string, Converter<string, Type>> Packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            for (int i = 0; i < packages.Length; i++) Packages[packages[i]] = lookups[i];
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
                if (m.StartsWith(javaType + ":", StringComparison.Ordinal)) return m.Substring(javaType.Length + 1);
            return null;
        }
    }

    // Java collections handed over by handle: a handle keeps the managed collection itself.
    public partial class JavaList : Java.Lang.Object, IList
    {
        protected readonly List<object> Items = new List<object>();
        public JavaList() { }
        public JavaList(IEnumerable items) { foreach (var i in items) Items.Add(i); }
        public object this[int index] { get => Items[index]; set => Items[index] = value; }
        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public bool IsSynchronized => false;
        public object SyncRoot => Items;
        public int Add(object value) { Items.Add(value); return Items.Count - 1; }
        public void Clear() => Items.Clear();
        public bool Contains(object value) => Items.Contains(value);
        public int IndexOf(object value) => Items.IndexOf(value);
        public void Insert(int index, object value) => Items.Insert(index, value);
        public void Remove(object value) => Items.Remove(value);
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public partial class JavaList<T> : List<T>
    {
        public JavaList() { }
        public JavaList(IEnumerable<T> items) : base(items) { }
        public static IntPtr ToLocalJniHandle(IList<T> items) => items == null ? IntPtr.Zero : JniHandles.NewHandle(items);
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get(handle) as IList<T>;
    }

    public partial class JavaDictionary<K, V> : Dictionary<K, V>
    {
        public JavaDictionary() { }
        public JavaDictionary(IDictionary<K, V> items) : base(items) { }
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items) => items == null ? IntPtr.Zero : JniHandles.NewHandle(items);
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JniHandles.Get(handle) as IDictionary<K, V>;
    }
}

namespace Android.Runtime
{
    public static partial class Extensions
    {
        // Java's checked cast: the peer is the managed object itself here.
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
            => instance as TResult ?? (instance == null ? null : Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer));
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    // Stand-in for .NET for Android's generated resource designer: the base of the app's Resource class
    // (no Android resources here, so it holds no ids).
    public partial class ResourceConstant
    {
    }
}
