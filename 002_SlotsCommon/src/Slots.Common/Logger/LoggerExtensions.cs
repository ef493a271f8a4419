/*
 * Adds a Logger extension that formats up to depth caller frames as one "Type.Method -> ..."
 * string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using NLog;

namespace Slots.Common.Utils
{
    public static class LoggerExtensions 
    {
        public static string GetCurrentMethodCallers(this Logger log, int depth)
        {
            // Skipping 2 frames drops this method and its direct caller, so the list starts at the
            // caller's caller.
            var st = new StackTrace(2);

            StackFrame[] frames = st.GetFrames();

            if(frames == null)
                return String.Empty;

            // Take yields fewer frames on a shallower stack, and none when depth is zero or
            // negative, giving an empty string.
            IEnumerable<MethodBase> callers = frames.Take(depth).Select(x => x.GetMethod());

            string str = String.Join(" -> ", callers.Select(m => String.Format("{0}.{1}", m.DeclaringType.FullName, m)));

            return str;

        }
    }
}
