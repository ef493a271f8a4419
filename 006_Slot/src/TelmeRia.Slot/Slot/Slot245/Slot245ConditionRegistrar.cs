/*
 * Registers two named conditions that scenes and sounds look up by name. Both are evaluated
 * against the response provider's current spin response each time they are checked, not when they
 * are registered.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>The conditions of slot 245's scenes and sounds: regular spins, and the random sound after a win over the bet (as 252's).</summary>
    public class Slot245ConditionRegistrar : IConditionRegistrar
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot245ConditionRegistrar(IBetManagerProvider betManagerProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isRespins = new IsReSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            // True only when the win is strictly greater than the bet manager's total feature
            // value; with a total of 100, a win of 100 fails and 101 passes.
            var isPlayRandomSound = new FuncCondition<SpinResponse>(r => _betManagerProvider.BetManager.TotalFeatureValue < r.WinAmount);

            // Regular spins means that neither free spins nor re-spins are running in the current
            // response.
            provider.RegisterCondition("IsRegularSpins", new FuncCondition(() => !isFreeSpins.IsSatisfied() && !isRespins.IsSatisfied()));
            // The lambda ignores its own argument and reads the provider's current response. It
            // requires no re-spins, a win over the bet, and a win type that is not an extra win.
            provider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>(r => !isRespins.IsSatisfied() && isPlayRandomSound.IsSatisfied(_responseProvider.Current) && !ExtraWinHelper.IsAnyExtraWin(_responseProvider.Current.WinType)));
        }
    }
}
