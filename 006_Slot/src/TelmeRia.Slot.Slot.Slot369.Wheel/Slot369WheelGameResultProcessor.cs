/*
 * Applies a wheel mini-game result returned by the server. The stop position picks a config
 * sector, and the first handler whose type equals that sector's feature type runs its presentation
 * and sets the win. After the handler finishes, the next route, the spin and start models, the
 * balance, the free spins and the win type are all copied from the response. Handling has to come
 * before the update because handlers write the win amount that the update credits.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.Wheel.SectorHandlers;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot369.Wheel
{
    public class Slot369WheelGameResultProcessor
    {
        private readonly Slot369WheelConfig _wheelConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IResponseProvider<Slot369MaasSpinModel> _modelProvider;
        private readonly IResponseProvider<Slot369MaasStartGameModel> _startProvider;
        private readonly IRequestRouteService _requestRouteService;
        private readonly List<ISlot369WheelSectorHandler> _handlers;
        private readonly IGameSession _session;

        public Slot369WheelGameResultProcessor(
            Slot369WheelConfig wheelConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot369MaasSpinModel> modelProvider,
            IResponseProvider<Slot369MaasStartGameModel> startProvider,
            IRequestRouteService requestRouteService,
            IEnumerable<ISlot369WheelSectorHandler> handlers,
            IGameSession session
        )
        {
            _wheelConfig = wheelConfig;
            _responseProvider = responseProvider;
            _modelProvider = modelProvider;
            _startProvider = startProvider;
            _requestRouteService = requestRouteService;
            _handlers = handlers.ToListOrSelf();
            _session = session;
        }

        public async Task ProcessResult(Slot369MaasMinigameResponse response, CancellationToken token)
        {
            // Awaited before UpdateResponse so the handler's winAmount is in place when the
            // balance is credited. If no handler matches, GetHandler returns null and this call
            // throws, so every configured feature type needs a registered handler.
            await GetHandler(response).Handle(response, token);
            UpdateResponse(response);
        }

        private ISlot369WheelSectorHandler GetHandler(Slot369MaasMinigameResponse response)
        {
            // positionId is used as an index into the config's sector list, not as a SectorId.
            var position = response.wheelStopPosition.positionId;
            
            var sector = _wheelConfig.JackpotWheelSectors[position];

            foreach (var handler in _handlers)
            {
                // The first handler whose type equals the sector's FeatureType wins; any later
                // handlers with the same type are never used.
                if (handler.Type() == sector.FeatureType)
                {
                    
                    return handler;
                }
            }

            return null;
        }
        
        private void UpdateResponse(Slot369MaasMinigameResponse response)
        {
            // The next route is pushed before the models are changed.
            _requestRouteService.PushNext(response.route.Next);

            // The start model is updated in both branches; the spin model is only updated when one
            // exists.
            if (_modelProvider.Current != null)
            {
                _modelProvider.Current.FreeSpinMode = response.freeSpinMode;
                _modelProvider.Current.NextRoute = response.route.Next;
                _modelProvider.Current.BalanceInCoins = response.userBalance.BalanceInCoins;
                _modelProvider.Current.Frames = response.frames;

                UpdateStartResponse(response);
            }
            else
            {
                UpdateStartResponse(response);
            }

            // The balance is synced and coins are credited only when there is a positive win. A
            // zero win leaves the session and the spin response's WinAmount as they were.
            if (response.winAmount > 0)
            {
                _session.ServerBalance.Update(response.userBalance.BalanceInCoins);
                _session.AddToCoinsFromSlot(response.winAmount);

                _responseProvider.Current.WinAmount = response.winAmount;
            }

            if (response.freeSpins != null)
            {
                // Free spins count as begun only when the total is above 0. A present freeSpins
                // block with a total of 0 clears IsScatter and IsBegin.
                bool isScatterActivated = response.freeSpins.TotalFreeSpinAmount > 0;

                _responseProvider.Current.IsScatter = isScatterActivated;
                _responseProvider.Current.FreeSpins.IsBegin = isScatterActivated;
                _responseProvider.Current.FreeSpins.Count = response.freeSpins.TotalFreeSpinAmount;
                _responseProvider.Current.TotalFreeSpins = response.freeSpins.TotalFreeSpinAmount;
                _responseProvider.Current.CurrentFreeSpins = response.freeSpins.CurrentFreeSpinAmount;
            }

            // Win lines are replaced with an empty list, and the win type falls back to UNKNOWN
            // when parsing fails.
            _responseProvider.Current.WinLines = new List<Line>();
            _responseProvider.Current.WinType =
                response.winType.WinType.ParseValuedEnum(ExtraWinType.UNKNOWN, true);
        }

        private void UpdateStartResponse(Slot369MaasMinigameResponse response)
        {
            _startProvider.Current.FreeSpinMode = response.freeSpinMode;
            _startProvider.Current.NextRoute = response.route.Next;
            _startProvider.Current.BalanceInCoins = response.userBalance.BalanceInCoins;
            _startProvider.Current.Frames = response.frames;
        }
    }
}
