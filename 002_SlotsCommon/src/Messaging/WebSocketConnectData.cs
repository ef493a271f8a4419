using System;

namespace Messaging
{
    /// <summary>
    /// Where a WebSocket messaging connection connects to.
    /// </summary>
    public class WebSocketConnectData
    {
        public WebSocketConnectData(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }
}
