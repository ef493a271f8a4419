/*
 * Supplies the header fields sent with the WebSocket messaging channel: session id, user id,
 * client type and application version, read from the game session and device info.
 */
using System.Collections.Generic;
using Messaging;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Messaging.WebSockets
{
    public sealed class LantavexWebSocketChannelAdditionalDataProvider : IAdditionalDataProvider
    {
        public const string SessionIdHeaderFieldName = "sessionId";
        public const string UserIdHeaderFieldName = "userId";

        private readonly IGameSession _gameSession;
        private readonly ILantavexDeviceInfo _deviceInfo;

        public LantavexWebSocketChannelAdditionalDataProvider(IGameSession gameSession, ILantavexDeviceInfo deviceInfo)
        {
            _gameSession = gameSession;
            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// A new dictionary is built on every read, so each caller sees the session's current
        /// values; the client type enum is sent as its integer value, not its name.
        /// </summary>
        public IReadOnlyDictionary<string, string> AdditionalHeaders => new Dictionary<string, string>
        {
            {SessionIdHeaderFieldName, _gameSession.SessionInfo.sessionId},
            {UserIdHeaderFieldName, _gameSession.SessionInfo.userDbId.ToString()},
            {"clientType", ((int) _gameSession.ClientType).ToString()},
            {"clientVersion", _deviceInfo.ApplicationVersion}
        };
    }
}
