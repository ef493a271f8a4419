/*
 * Registers two named conditions for this slot. IsRegularSpins is the inverse of a composite built
 * from a free-spin check and a bonus check. RandomSoundPlay holds for a spin response whose win
 * amount is above the bet manager's TotalFeatureValue and whose win type is not an extra win.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot211.Conditions
{
    internal class Slot211ConditionRegistrar : IConditionRegistrar
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot211ConditionRegistrar(IBetManagerProvider betManagerProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            // Free spins count if the current response has any, or the previous one had any. When
            // Previous is null, the lifted comparison null > 0 is false, so only the current count
            // decides; for example, Current.FreeSpins.Count 0 with no previous response gives
            // false.
            var isFreeSpins = new FuncCondition(() => _responseProvider.Current.FreeSpins.Count > 0 || _responseProvider.Previous?.FreeSpins.Count > 0);
            var isBonus = new FuncCondition(() => _responseProvider.Current.IsBonus);

            var regularSpins = ConditionExtensions.GetInverted(new CompositeCondition(true, isFreeSpins, isBonus));

            provider.RegisterCondition("IsRegularSpins", regularSpins);

            // Strictly greater: a win equal to TotalFeatureValue does not satisfy the condition.
            var randomSoundPlayCondition = new FuncCondition<SpinResponse>((r) =>
                _betManagerProvider.BetManager.TotalFeatureValue < r.WinAmount
                && !ExtraWinHelper.IsAnyExtraWin(r.WinType)
                );
            provider.RegisterCondition("RandomSoundPlay", randomSoundPlayCondition);
        }
    }
}
