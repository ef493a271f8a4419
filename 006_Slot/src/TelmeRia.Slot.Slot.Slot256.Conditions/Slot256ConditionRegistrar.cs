/*
 * Builds the named conditions that other components look up by string and registers them with the
 * condition provider. They cover jackpot states, free spins versus regular spins, free spins at
 * game start, a win-sound check and special wilds. Conditions wrapped with the spin response
 * provider read the latest response themselves. The rest are registered bare and are checked
 * against whatever the caller passes. Slot256JackpotDataProviderComponent fetches "JackpotUpdate"
 * and "JackpotWin" by these exact names.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common.API.Model.Machine;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot256.Conditions
{
    internal class Slot256ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly FeatureBetFeatureManager _betManager;

        public Slot256ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider,
                IStartGameResponseProvider startGameResponseProvider, FeatureBetFeatureManager betManager)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isFreeSpinCondition = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinStartCondition = new IsFreeSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
            // IsRegularSpins is the inverse of a composite of the free-spin and free-spin-start
            // conditions, so it holds only when that composite does not.
            var invertedFsCondition = new CompositeCondition(true, isFreeSpinCondition, isFreeSpinStartCondition).GetInverted();

            provider.RegisterCondition("IsAnyJackpot", new ResponseFuncCondition<SpinResponse>((current, previous) =>
                current.GetProgressiveStates().Any(i => i.IsFilled())));
            provider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
            provider.RegisterCondition("JackpotWin", new FuncCondition<ProgressiveState>(state => state.IsFilled()));
            provider.RegisterCondition("IsFreeSpins", isFreeSpinCondition);
            provider.RegisterCondition("IsRegularSpins", invertedFsCondition);
            // The start-game response is read each time this condition is checked, not at
            // registration, so the result follows the current response.
            provider.RegisterCondition("OnStartCondition", new FuncCondition(() => _startGameResponseProvider.Response.SpinResponse.FreeSpins.Count > 0));
            // Holds when the win is strictly larger than the bet manager's total feature value and
            // is not an extra win. For example, a feature value of 100 passes with a win of 150
            // but not with a win of 100.
            provider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>(r => ((GameFeatureManager)_betManager).TotalFeatureValue < r.WinAmount && !r.WinType.IsAnyExtraWin()));
            provider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>());
            provider.RegisterCondition("IsSpecialWildsReceived", new ResponseFuncCondition<SpinResponse>((c, p) => c.GetDynamicIconIndexes().Any()).WrapWithProvider(_responseProvider));
        }
    }
}
