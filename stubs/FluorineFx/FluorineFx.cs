// Stand-in for FluorineFx (AMF remoting): the RPC class-alias attribute, the alias registry that maps
// server class names to .NET types, and the AMF collection types that DTOs declare.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FluorineFx.Mapping
{
    // Names the server (Java) class that a DTO stands for.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public class RpcObjectAttribute : Attribute
    {
        public RpcObjectAttribute(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    // Maps server class names to the DTO types that carry [RpcObject], both ways.
    public static class ClassMappings
    {
        private static readonly ConcurrentDictionary<string, Type> ByName = new ConcurrentDictionary<string, Type>();
        private static volatile bool _scanned;

        public static void Register(string className, Type type) => ByName[className] = type;

        public static Type GetType(string className)
        {
            if (!ByName.TryGetValue(className, out var type) && !_scanned)
            {
                Scan();
                ByName.TryGetValue(className, out type);
            }

            return type;
        }

        public static string GetClassName(Type type) => type.GetCustomAttribute<RpcObjectAttribute>()?.ClassName ?? type.FullName;

        private static void Scan()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    var attribute = type.GetCustomAttribute<RpcObjectAttribute>();
                    if (attribute != null) ByName.TryAdd(attribute.ClassName, type);
                }
            }

            _scanned = true;
        }
    }
}

namespace FluorineFx.AMF3
{
    // AMF3's flex.messaging.io.ArrayCollection: a list.
    public class ArrayCollection : ArrayList, FluorineFx.IO.IArrayCollection
    {
        public ArrayCollection()
        {
        }

        public ArrayCollection(ICollection items) : base(items)
        {
        }
    }
}

namespace FluorineFx
{
    public enum ObjectEncoding { AMF0 = 0, AMF3 = 3 }
}

namespace FluorineFx.IO
{
    public interface IArrayCollection : IList
    {
        object[] ToArray();
    }
}

namespace FluorineFx.Configuration
{
    public static class FluorineConfiguration
    {
        public static FluorineFx.ObjectEncoding DefaultEncoding { get; set; } = FluorineFx.ObjectEncoding.AMF3;
    }
}

namespace FluorineFx.Net
{
    public class NetConnection
    {
        public FluorineFx.ObjectEncoding ObjectEncoding { get; set; } = FluorineFx.ObjectEncoding.AMF3;
    }
}

namespace FluorineFx.Messaging.Api.Service
{
    public interface IPendingServiceCallback
    {
        void ResultReceived(object call);
    }
}
