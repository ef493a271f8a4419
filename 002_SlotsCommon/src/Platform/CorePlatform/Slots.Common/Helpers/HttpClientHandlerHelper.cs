using System;
using System.Net.Http;

namespace Slots.Common
{
    /// <summary>
    /// This helper creates the handler that is used to create http connections.
    /// </summary>
    public static class HttpClientHandlerHelper
    {
        public static Func<HttpClientHandler> CreateHandler
        {
            get;
            private set;
        }

        public static void Initialize(Func<HttpClientHandler> handlerFunc)
        {
			if (handlerFunc == null)
            {
                return;
            }

            CreateHandler = handlerFunc;
        }
    }
}
