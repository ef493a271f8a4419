// Part of the Android stand-in (Java.Lang): System.loadLibrary loads a native library of the app; when this
// machine has none of that name it throws UnsatisfiedLinkError, as Java does.
using System.Runtime.InteropServices;

namespace Java.Lang
{
    public static partial class JavaSystem
    {
        public static void LoadLibrary(string libName)
        {
            if (!NativeLibrary.TryLoad(libName, typeof(JavaSystem).Assembly, null, out _)
                && !NativeLibrary.TryLoad("lib" + libName + ".so", out _))
                throw new UnsatisfiedLinkError("couldn't find \"lib" + libName + ".so\"");
        }
    }

    public partial class UnsatisfiedLinkError : Error
    {
        public UnsatisfiedLinkError(string message) : base(message) { }
    }
}
