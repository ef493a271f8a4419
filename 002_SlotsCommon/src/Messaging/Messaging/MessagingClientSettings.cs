/*
 * Settings for MessagingClient. It adds ReconnectRetryDelay to the Nucleus client settings and
 * passes every other argument to the base class by name. The base's second and third arguments are
 * fixed to TransportType.LongPolling and 3 and cannot be set by callers. MessagingClient uses
 * ReconnectRetryDelay both between full connect attempts and between reconnect retries inside
 * ReconnectStrategy.
 */
using System;
using Nucleus;
using Nucleus.Delivery;
using Nucleus.Dto;
using Nucleus.Transports;

namespace Messaging
{
    public class MessagingClientSettings : NucleusClientSettings
    {
        /// <summary>
        /// Read-only after construction. The default is 500 ms, from reconnectRetryDelayMs.
        /// </summary>
        public readonly TimeSpan ReconnectRetryDelay;

        public MessagingClientSettings(
            TransportType preferredTransportType = TransportType.WebSocket,
            TransferMode preferredTransferMode = TransferMode.Lowest,
            CompressionSettings? compressionSettings = null,
            int[]? noInternetCheckDelaysMs = null,
            int reconnectRetryDelayMs = 500,
            bool reconnectRetryOnlyWhenNoInternet = false,
            DeliveryStrategyType deliveryStrategyType = DeliveryStrategyType.Malcolm,
            bool transparentPauseResumeHandling = false,
            int transparentPauseResumeTimeout = 30000,
            int sendHeartbeatIntervalMs = 10000,
            int receiveHeartbeatIntervalMs = 10000,
            int heartbeatCheckMs = 100,
            float heartbeatTolerance = 0.75f,
            int heartbeatLossToleranceCount = 0,
            ClientInfo? clientInfo = null) : base(
            preferredTransportType: preferredTransportType,
            TransportType.LongPolling,
            3,
            preferredTransferMode: preferredTransferMode,
            compressionSettings: compressionSettings,
            noInternetCheckDelaysMs: noInternetCheckDelaysMs,
            reconnectRetryOnlyWhenNoInternet: reconnectRetryOnlyWhenNoInternet,
            deliveryStrategyType: deliveryStrategyType,
            transparentPauseResumeHandling: transparentPauseResumeHandling,
            transparentPauseResumeTimeout: transparentPauseResumeTimeout,
            sendHeartbeatIntervalMs: sendHeartbeatIntervalMs,
            receiveHeartbeatIntervalMs: receiveHeartbeatIntervalMs,
            heartbeatCheckMs: heartbeatCheckMs,
            heartbeatTolerance: heartbeatTolerance,
            heartbeatLossToleranceCount: heartbeatLossToleranceCount,
            clientInfo: clientInfo)
        {
            // Milliseconds become a TimeSpan, so the default 500 becomes 0.5 seconds. A negative
            // value other than -1 makes Task.Delay throw when it is awaited.
            ReconnectRetryDelay = TimeSpan.FromMilliseconds(reconnectRetryDelayMs);
        }
    }
}
