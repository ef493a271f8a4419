/*
 * Registers named conditions built from the start-game response, the current and previous spin
 * responses, the bet manager and the reel multiplier monitor. Every condition is a lambda
 * evaluated when it is asked for, not at registration, so it reads whatever the providers hold at
 * that moment.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot262.ReelMultiplier;

namespace TelmeRia.Slot.Slot.Slot262.Conditions
{
    internal class Slot262ConditionRegistrar : IConditionRegistrar
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISlot262ReelMultiplierMonitor _reelMultiplierMonitor;

        public Slot262ConditionRegistrar(IBetManagerProvider betManagerProvider,
                                         IResponseProvider<SpinResponse> responseProvider,
                                         IStartGameResponseProvider startGameResponseProvider,
                                         ISlot262ReelMultiplierMonitor reelMultiplierMonitor)
        {
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _reelMultiplierMonitor = reelMultiplierMonitor;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isFreeSpinScatterPositionCondition = new FuncCondition(() => _startGameResponseProvider.Response.SpinResponse.FreeSpins.Count > 0);
            var isRespinScatterPositionCondition = new FuncCondition(() => _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0);
            // OnStartCondition is true when the start-game spin has free spins or respins.
            // isAnyMatch: true combines the two as an OR.
            provider.RegisterCondition("OnStartCondition", new CompositeCondition(isAnyMatch: true, isFreeSpinScatterPositionCondition, isRespinScatterPositionCondition));

            // Previous can be null. The ?. then yields a null count, and comparing null with 0 is
            // false, so only Current decides.
            var isFsFlow = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count > 0 || _responseProvider.Previous?.FreeSpins.Count > 0);
            var isReSpins = new FuncCondition(() => _responseProvider.Current.ReSpinCount > 0 || _responseProvider.Previous?.ReSpinCount > 0);

            // isAnyMatch: false combines these as an AND: multiplier icons exist, and a previous
            // response is present.
            var multiplierExistCondition =
                new CompositeCondition(isAnyMatch: false,
                                       new FuncCondition(() => _reelMultiplierMonitor.IsMultiplierIconsExist),
                                       new FuncCondition(() => _responseProvider.Previous != null));

            // IsRegularSpins inverts an OR over free-spin flow, respins and the multiplier
            // condition. Example: there are no free spins and no respins in either response, but
            // multiplier icons exist after a previous spin. The OR is then true, so IsRegularSpins
            // is false.
            var regularSpinsCondition = new CompositeCondition(true, isFsFlow, isReSpins, multiplierExistCondition).GetInverted();
            provider.RegisterCondition("IsRegularSpins", regularSpinsCondition);
            
            // True only when the win is strictly greater than the total bet. A win equal to the
            // bet does not count.
            var playSoundCondition = new FuncCondition<SpinResponse>(r => _betManagerProvider.BetManager.TotalFeatureValue < r.WinAmount);

            // RandomSoundPlay needs three things: no respins in the current or previous response,
            // a win above the bet, and a win type that is not an extra win. The bet test reads
            // _responseProvider.Current, while the win-type test reads the response passed in as
            // r.
            provider.RegisterCondition("RandomSoundPlay",
                                       new FuncCondition<SpinResponse>(
                                           r => !isReSpins.IsSatisfied()
                                             && playSoundCondition.IsSatisfied(_responseProvider.Current)
                                             && !ExtraWinHelper.IsAnyExtraWin(r.WinType)));
        }
    }
}
