/*
 * Reports client–server errors in two shapes. The reconnection, other and server-fault events
 * carry a description, an RPC address, extra data and an optional numeric code. The no-internet,
 * reconnect and restart-app popup events carry the popup type and the exception; the restart-app
 * event also carries a silent flag.
 */
using System;

namespace Slots.Common.Analytics.EventStreaming
{
    public interface IClientServerErrorEventStream
    {
        /// <summary>
        /// When errorCode is omitted it is sent as 0, the same default used by the two methods
        /// below.
        /// </summary>
        void ReconnectionTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0);
        void OtherEventTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0);
        void ServerFaultsTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0);
        void NoInternetPopupTracking(ErrorPopupType errorPopupType, Exception e);
        void ReconnectPopupTracking(ErrorPopupType errorPopupType, Exception e);
        void RestartAppPopupTracking(ErrorPopupType errorPopupType, Exception e, bool silent);
    }
}
