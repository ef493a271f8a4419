/*
 * Forwards super bonus calls to the API. Results of the info and spin calls are wrapped in DTOs,
 * and confirm, acknowledge and status requests are passed through unchanged. Loading wheel info
 * also publishes SuperBonusLoadedEvent. Onboarding goes through a ResponseWithCache built with -1,
 * and the inner onboarding call logs and absorbs any exception.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Bonus;
using Slots.Common.Events;
using XLog;

namespace Slots.Common.Lobby
{
    public class SuperBonusService : ISuperBonusService
    {
        private readonly IEventPublisher _eventAggregator;
        private readonly ISuperBonusApi _superBonusApi;
        private readonly ResponseWithCache<object> _onBoardSuperBonusUser;

        private static readonly Logger Log = LogManager.Default.GetLogger("SuperBonusService");

        public SuperBonusService(
            IEventPublisher eventAggregator,
            ISuperBonusApi superBonusApi)
        {
            _eventAggregator = eventAggregator;
            _superBonusApi = superBonusApi;
            _onBoardSuperBonusUser = new ResponseWithCache<object>(-1);
        }

        public async Task<SuperBonusWheelConfigurationDto> GetSuperBonusInfoAsync(string wheelType)
        {
            var response = new SuperBonusWheelConfigurationDto(await _superBonusApi.GetSuperBonusInfoAsync(wheelType).ConfigureAwait(false));
            // The DTO is built before publishing, and the asynchronous send is not awaited before
            // the response is returned.
            _eventAggregator.SendMessageAsync(new SuperBonusLoadedEvent(response));

            return response;
        }

        public async Task<SuperBonusSpinResultDto> SpinSuperBonusAsync(string wheelType)
        {
            return new SuperBonusSpinResultDto(await _superBonusApi.SpinSuperBonusAsync(wheelType).ConfigureAwait(false));
        }

        public Task ConfirmRollSuperBonusAsync()
        {
            return _superBonusApi.ConfirmRollSuperBonusAsync();
        }

        public Task AcknowledgeDiceExpirationAsync()
        {
            return _superBonusApi.AcknowledgeDiceExpirationAsync();
        }

        public Task OnBoardSuperBonusUserAsync() => _onBoardSuperBonusUser.GetValue(OnBoardSuperBonusInternalAsync);

        public Task<SuperBonusStatusDto> GetSuperBonusStatusAsync() => _superBonusApi.GetSuperBonusStatusAsync();

        /// <summary>
        /// Returns a fresh object because the cache is typed on object and the onboarding call
        /// produces no value.
        /// </summary>
        private async Task<object> OnBoardSuperBonusInternalAsync()
        {
            try
            {
                await _superBonusApi.OnBoardSuperBonusUserAsync();
            }
            catch (Exception ex)
            {
                // Any exception type is logged and absorbed here, so a failed onboarding still
                // completes normally for the caller.
                Log.Error("SuperBonus not configured while attempting to onboard.", ex);
            }
            return new object();
        }
    }
}
