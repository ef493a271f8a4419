/*
 * Holds the services shared by every part of the partial RequestFactory: user settings for the
 * authentication guid, device info, the id service, the game session and AppsFlyer. All are set
 * once in the constructor and read by the builder methods.
 */
using Slots.Common.AppsFlyer;
using Slots.Common.DeviceInfo;

namespace Slots.Common.Network.ApiRequests
{
    public partial class RequestFactory
    {
        private readonly UserSettings _userSettings;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IIdService _idService;
        private readonly IGameSession _gameSession;
        private readonly IAppsFlyerService _appsFlyerService;

        public RequestFactory(UserSettings userSettings, IDeviceInfo deviceInfo, IIdService idService, IGameSession gameSession, IAppsFlyerService appsFlyerService)
        {
            _userSettings = userSettings;
            _deviceInfo = deviceInfo;
            _idService = idService;
            _gameSession = gameSession;
            _appsFlyerService = appsFlyerService;
        }
    }
}
