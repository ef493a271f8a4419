/*
 * Writes client-server error analytics to the event stream. Three trackers send reconnect,
 * server-fault and other events from explicit arguments. Three popup trackers build an error-popup
 * event from values stored in an exception's Data dictionary. Every event carries the stream's
 * elapsed time and the current Unix time string. Because the class keeps no state besides the
 * stream, the methods may be called in any order.
 */
using System;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class ClientServerErrorEventStream : IClientServerErrorEventStream
    {
        private readonly IEventStream _eventStream;

        public ClientServerErrorEventStream(IEventStream eventStream)
        {
            _eventStream = eventStream;
        }

        /// <summary>
        /// errorCode defaults to 0 when the caller has no code, and it is passed through unchanged,
        /// so 0 is what the event shows in that case.
        /// </summary>
        public void ReconnectionTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0)
        {
            _eventStream.Write(EsEvents.Reconnect(_eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, errorCode, errorDescription, rpcAddress, additionalData));
        }

        public void OtherEventTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0)
        {
            
            // Same argument layout as ReconnectionTracking; only the EsEvents factory differs,
            // which files the error as an "other" event.
            _eventStream.Write(EsEvents.Other(_eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, errorCode, errorDescription, rpcAddress, additionalData));
        }

        public void ServerFaultsTracking(string errorDescription, string rpcAddress, string additionalData, long errorCode = 0)
        {
            // Same as the other two trackers, but the event is built as a server fault.
            _eventStream.Write(EsEvents.ServerFault(_eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, errorCode, errorDescription, rpcAddress, additionalData));
        }

        /// <summary>
        /// The error code, type info, RPC address and additional data are read from e.Data under
        /// the request analytics keys. A missing key gives an empty string, while a key that is
        /// present with a null value gives null. The silent flag is fixed to false.
        /// </summary>
        public void ReconnectPopupTracking(ErrorPopupType errorPopupType, Exception e)
        {
            _eventStream.Write(EsEventsInternal.ErrorPopup(errorPopupType.ToString(), _eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, 
                e.Data.Contains(RequestAnalyticsKeys.ErrorCode) ? e.Data[RequestAnalyticsKeys.ErrorCode]?.ToString(): string.Empty,
                e.Data.Contains(RequestAnalyticsKeys.TypeInfo) ? e.Data[RequestAnalyticsKeys.TypeInfo]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.RpcAddress) ? e.Data[RequestAnalyticsKeys.RpcAddress]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.AdditionalData) ? e.Data[RequestAnalyticsKeys.AdditionalData]?.ToString(): string.Empty, 
                false));
        }

        /// <summary>
        /// Same extraction as ReconnectPopupTracking, but the silent flag comes from the caller
        /// instead of being fixed to false.
        /// </summary>
        public void RestartAppPopupTracking(ErrorPopupType errorPopupType, Exception e, bool silent)
        {
            _eventStream.Write(EsEventsInternal.ErrorPopup(errorPopupType.ToString(), _eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, 
                e.Data.Contains(RequestAnalyticsKeys.ErrorCode) ? e.Data[RequestAnalyticsKeys.ErrorCode]?.ToString(): string.Empty,
                e.Data.Contains(RequestAnalyticsKeys.TypeInfo) ? e.Data[RequestAnalyticsKeys.TypeInfo]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.RpcAddress) ? e.Data[RequestAnalyticsKeys.RpcAddress]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.AdditionalData) ? e.Data[RequestAnalyticsKeys.AdditionalData]?.ToString(): string.Empty, 
                silent));
        }

        /// <summary>
        /// The body is identical to ReconnectPopupTracking, so only the popup type the caller
        /// passes tells the two events apart, and silent is again false.
        /// </summary>
        public void NoInternetPopupTracking(ErrorPopupType errorPopupType, Exception e)
        {
            _eventStream.Write(EsEventsInternal.ErrorPopup(errorPopupType.ToString(), _eventStream.ElapsedTime, EventStreamController.UnixTimeNowString, 
                e.Data.Contains(RequestAnalyticsKeys.ErrorCode) ? e.Data[RequestAnalyticsKeys.ErrorCode]?.ToString(): string.Empty,
                e.Data.Contains(RequestAnalyticsKeys.TypeInfo) ? e.Data[RequestAnalyticsKeys.TypeInfo]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.RpcAddress) ? e.Data[RequestAnalyticsKeys.RpcAddress]?.ToString(): string.Empty, 
                e.Data.Contains(RequestAnalyticsKeys.AdditionalData) ? e.Data[RequestAnalyticsKeys.AdditionalData]?.ToString(): string.Empty, 
                false));
        }
    }
}
