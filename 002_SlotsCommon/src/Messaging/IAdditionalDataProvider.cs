using System.Collections.Generic;

namespace Messaging
{
    /// <summary>
    /// What the messaging connection sends with its handshake besides the endpoint (the session, the user, the client).
    /// </summary>
    public interface IAdditionalDataProvider
    {
        IReadOnlyDictionary<string, string> AdditionalHeaders { get; }
    }
}
