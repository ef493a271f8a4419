/*
 * In dev builds, checks that server config key names end with the expected suffixes and breaks
 * into an attached debugger for any that do not. Calls compile away unless DEV_BUILD is defined.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Slots.Common.Network
{
    public class ServerKeyNameValidator
    {
        [Conditional("DEV_BUILD")]
        public static void CheckNames(
            Dictionary<ServerType, string> serversBasePath,
            Dictionary<ServerType, string> servicesPath)
        {
            CheckKeysValidity(serversBasePath, "_server");
            CheckKeysValidity(servicesPath, "_service_path");
        }

        private static void CheckKeysValidity(Dictionary<ServerType, string> dict, string ending)
        {
            foreach (var value in dict.Values)
            {
                // With no debugger attached, a wrong suffix is ignored.
                if (!value.EndsWith(ending) && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }
    }
}
