/*
 * Produces a short text call stack of the nearest callers, such as "Type.Method() ->
 * Type.Method()". It leaves out frames from the core library assembly, from the assembly holding
 * Debug, and from this helper's own assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Slots.Common.Analytics.EventStreaming
{
    sealed class EventInfoHelper
    {
        private static readonly Assembly mscorlibAssembly = typeof(String).GetTypeInfo().Assembly;
        private static readonly Assembly systemAssembly = typeof(Debug).GetTypeInfo().Assembly;
        /// <summary>
        /// The whole assembly is excluded, so frames from every type in it are skipped, not only
        /// this helper's.
        /// </summary>
        private static readonly Assembly eventAssembly = typeof(EventInfoHelper).GetTypeInfo().Assembly;

        public static string GetCallStack(int depth)
        {
            var methodes = GetCallStackMethods(depth);

            // Returns null only when GetFrames returned null. A depth of zero gives an empty
            // string, and fewer matching frames than depth give a shorter one.
            if (methodes != null)
                return string.Join(" -> ", methodes.Select(mathod => $"{mathod.DeclaringType.Name}.{mathod.Name}()"));

            return null;
        }

        private static IEnumerable<MethodBase> GetCallStackMethods(int depth)
        {
            StackFrame[] frames = new StackTrace(new Exception(), false).GetFrames();

            return frames?
                .Where(frame =>
                {
                    // Frames whose method has no declaring type are skipped, which also keeps
                    // DeclaringType non-null when the names are formatted.
                    var type = frame.GetMethod().DeclaringType;
                    return type != null && type.GetTypeInfo().Assembly != mscorlibAssembly && type.GetTypeInfo().Assembly != eventAssembly 
                        && type.GetTypeInfo().Assembly != systemAssembly;
                })
                .Take(depth)
                .Select(frame => frame.GetMethod());
        }
    }
}
