/*
 * Works out the bet id and the total bet value used for denomination. The id comes from the
 * start-game response's denomination feature unless the current spin response carries a different
 * one. The value multiplies that bet by the line count.
 */
using System;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Model.Machine;
using Slots.Common.ExternalBonus;


namespace TelmeRia.Slot.Slot.VellaTix.Services
{
    public class VellaTixDenominationDataProvider : IDenominationDataProvider
    {
        private readonly IBetManagerProvider _betManager;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public VellaTixDenominationDataProvider(
            IBetManagerProvider betManager,
            IStartGameResponseProvider startGameResponseProvider,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _betManager = betManager;
            _startGameResponseProvider = startGameResponseProvider;
            _spinResponseProvider = spinResponseProvider;
        }

        public int GetDenominationBetId()
        {
            // The starting value is the last entry of the start-game denomination feature.
            var betId = _startGameResponseProvider.Response.SpinResponse.GetDenominationFeature().Last(); // push gb (наследие с push)
            var denominationFeature = _spinResponseProvider.Current?.GetDenominationFeature();
            // Only the first entry of the spin's feature is compared, and when it differs it is
            // translated through GetBetId. With no current spin response the start-game value
            // stays.
            if (!denominationFeature.IsNullOrEmpty() && denominationFeature.First() != betId) // есть денома в фриспине
            {
                 betId = _betManager.BetManager.GetBetId(denominationFeature.First());
            }

            return betId;
        }

        public long GetDenominationBetValue()
        {
            // For example, a bet value of 5 for the resolved id and 20 lines gives 100.
            return Convert.ToInt64(_betManager.BetManager.GetBetValue(GetDenominationBetId()) * _startGameResponseProvider.Response.LinesCount);
        }
    }
}
