/*
 * Lazily created singleton with a private constructor; Instance builds the single object on first
 * access through Lazy.
 */
using System;

namespace Slots.Common
{
    public class DebugSettings 
    {
        private DebugSettings()
        {
        }

        public static DebugSettings Instance
        {
            get { return _instance.Value; }
        }

        private static Lazy<DebugSettings> _instance = new Lazy<DebugSettings>(() => new DebugSettings());
    }
}
