// Part of the Android stand-in (Java.Interop): the Java side of JNI. There is no Java VM here. A stand-in of a
// Java library (e.g. stubs/PrasSDK) registers its classes here; a JNI call on such a class or on one of its
// objects reaches it, and it calls back into managed peers by their [Register]ed Java name and signature.
// A JNI call on any other Java class reaches no Java and returns the default of its type.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    public static class JavaSide
    {
        /// <summary>An object living on the Java side; its handle finds it again.</summary>
        public abstract class JavaObject
        {
            public readonly string ClassName;
            public readonly IntPtr Handle;

            protected JavaObject(string className)
            {
                ClassName = className;
                Handle = JniHandles.NewHandle(this);
                Objects[Handle] = this;
            }

            /// <summary>A Java method call: name, JNI signature, arguments already read from their handles.</summary>
            public abstract object Invoke(string name, string signature, object[] args);
        }

        private sealed class MethodRef
        {
            public readonly string Name, Signature;
            public MethodRef(string name, string signature) { Name = name; Signature = signature; }
        }

        // Java-side objects by handle: kept apart, as the managed peer (the binding's invoker) takes the handle's slot in JniHandles.
        private static readonly ConcurrentDictionary<IntPtr, JavaObject> Objects = new ConcurrentDictionary<IntPtr, JavaObject>();

        private static readonly ConcurrentDictionary<string, Func<string, string, object[], object>> StaticClasses =
            new ConcurrentDictionary<string, Func<string, string, object[], object>>();

        /// <summary>Registers the static methods of a Java class ("com/x/Y").</summary>
        public static void RegisterClass(string jniClassName, Func<string, string, object[], object> invokeStatic)
            => StaticClasses[jniClassName] = invokeStatic;

        public static IntPtr MethodId(string name, string signature) => JniHandles.NewHandle(new MethodRef(name, signature));

        /// <summary>A static call "name.(sig)R" of a class; false when no stand-in has the class.</summary>
        public static unsafe bool TryInvokeStatic(string jniClassName, string encodedMember, JniArgumentValue* args, out object result)
        {
            result = null;
            if (jniClassName == null || !StaticClasses.TryGetValue(jniClassName, out var invoke))
                return false;
            Split(encodedMember, out var name, out var signature);
            result = invoke(name, signature, ReadArgs(signature, i => (args[i].Ref, args[i].Long, args[i].Double)));
            return true;
        }

        /// <summary>An instance call by a method id of JNIEnv.GetMethodID; false when self is no Java-side object.</summary>
        public static unsafe bool TryInvoke(IntPtr self, IntPtr methodId, JValue* args, out object result)
        {
            result = null;
            if (!Objects.TryGetValue(self, out var target) || !(JniHandles.Get(methodId) is MethodRef m))
                return false;
            result = target.Invoke(m.Name, m.Signature, ReadArgs(m.Signature, i => (args[i].Ref, args[i].Long, args[i].Double)));
            return true;
        }

        /// <summary>Java calling a managed peer: finds the method [Register]ed with that name and signature.</summary>
        public static object CallManaged(object peer, string name, string signature, params object[] args)
        {
            foreach (var iface in peer.GetType().GetInterfaces())
            {
                var method = iface.GetMethods().FirstOrDefault(mi =>
                    mi.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Name == name && r.Signature == signature);
                if (method == null)
                    continue;
                var parameters = method.GetParameters();
                var values = new object[parameters.Length];
                for (int i = 0; i < values.Length; i++)
                    values[i] = ToManaged(i < args.Length ? args[i] : null, parameters[i].ParameterType);
                return method.Invoke(peer, values);
            }

            throw new MissingMethodException(peer.GetType().FullName, name + signature);
        }

        // A Java-side object handed to managed code as an interface gets the binding's invoker for that interface.
        private static object ToManaged(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (value is JavaObject java && type.GetCustomAttribute<RegisterAttribute>() is RegisterAttribute r && r.Connector != null)
            {
                var invokerName = r.Connector.Split(',')[0].Trim().Replace('/', '+');
                var invoker = type.Assembly.GetType(invokerName, true);
                return Activator.CreateInstance(invoker, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new object[] { java.Handle, JniHandleOwnership.DoNotTransfer }, null);
            }

            return value;
        }

        private static void Split(string encodedMember, out string name, out string signature)
        {
            int dot = encodedMember.IndexOf('.');
            name = encodedMember.Substring(0, dot);
            signature = encodedMember.Substring(dot + 1);
        }

        // Arguments: object handles become what they stand for (a string, a Bundle, a list, a managed peer).
        private static object[] ReadArgs(string signature, Func<int, (IntPtr Ref, long Long, double Double)> arg)
        {
            var types = ParameterTypes(signature);
            var args = new object[types.Length];
            for (int i = 0; i < args.Length; i++)
            {
                var v = arg(i);
                switch (types[i])
                {
                    case 'L': case '[': args[i] = Objects.TryGetValue(v.Ref, out var java) ? java : JniHandles.Get(v.Ref); break;
                    case 'Z': args[i] = v.Long != 0; break;
                    case 'F': case 'D': args[i] = v.Double; break;
                    default: args[i] = v.Long; break;
                }
            }

            return args;
        }

        /// <summary>One letter per parameter of a JNI signature: Z B C S I J F D, L for an object, [ for an array.</summary>
        public static char[] ParameterTypes(string signature)
        {
            var list = new System.Collections.Generic.List<char>();
            for (int i = 1; i < signature.Length && signature[i] != ')'; i++)
            {
                char c = signature[i];
                list.Add(c);
                while (signature[i] == '[') i++;
                if (signature[i] == 'L') i = signature.IndexOf(';', i);
            }

            return list.ToArray();
        }
    }
}
