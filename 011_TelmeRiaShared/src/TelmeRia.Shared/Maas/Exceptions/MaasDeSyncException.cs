using System;

namespace TelmeRia.Shared.Maas.Exceptions
{
    /// <summary>The MaaS response does not fit the route the client asked (the client and the server are out of step).</summary>
    public class MaasDeSyncException : Exception
    {
        public MaasDeSyncException(string message) : base(message)
        {
        }
    }
}
