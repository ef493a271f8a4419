// Part of the Android stand-in (Java.Interop): the class a JniPeerMembers' static methods belong to,
// so that a static JNI call reaches the Java-side stand-in of that class (see JavaSide).
namespace Java.Interop
{
    public partial class JniPeerMembers
    {
        public sealed partial class JniStaticMethods
        {
            /// <summary>The JNI name of the class ("com/x/Y").</summary>
            public string ClassName;
        }
    }
}
