/*
 * Supplies the user id, session id, client version and current time to the campaign metrics code.
 * Each call reads the game session and device info afresh rather than caching values.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.DeviceInfo;
using CampaignMetrics;

namespace Slots.Common.Analytics.Firebase
{
    public class GameInfoProvider : IGameInfoProvider
    {
        private readonly IGameSession _session;
        private readonly ILantavexDeviceInfo _deviceInfo;

        public GameInfoProvider(IGameSession session, ILantavexDeviceInfo deviceInfo)
        {
            _session = session;
            _deviceInfo = deviceInfo;
        }

        public string GetUserId()
        {
            return _session.SessionInfo.userDbId.ToString();
        }

        public string GetSessionId()
        {
            return _session.SessionInfo.sessionId;
        }

        public string GetGameClientVersion()
        {
            return _deviceInfo.ApplicationVersion;
        }

        /// <summary>
        /// The current time is the local UTC clock wrapped in an already completed task, so
        /// awaiting it never waits.
        /// </summary>
        public Task<DateTime> GetCurrentTimeAsync()
        {
            return Task.FromResult(DateTime.UtcNow);
        }
    }
}
