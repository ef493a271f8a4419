/*
 * Registers slot 252's named spin-mode conditions with a condition provider, building them from
 * the live spin response, the bet manager and the config's giant respins game stage. The
 * free-spins and respins checks are wrapped around the response provider, so each evaluation reads
 * whatever response is current at that moment. The composite conditions reuse those two checks.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.SlotCommon.Slot252;
using TelmeRia.Slot.Slot.Slot252.ResponseProvider.InitialReelsModifiers.Conditions;

namespace TelmeRia.Slot.Slot.Slot252
{
    public class Slot252ConditionRegistrar : IConditionRegistrar
    {
        private readonly Slot252Config _config;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot252ConditionRegistrar(Slot252Config config, 
            IBetManagerProvider betManagerProvider, 
            IResponseProvider<SpinResponse> responseProvider)
        {
            _config = config;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isRespins = new IsReSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            // Satisfied when the response win exceeds the bet manager's total feature value: a
            // feature value of 100 and a win of 250 passes, while a win equal to 100 does not.
            var isPlayRandomSound = new FuncCondition<SpinResponse>(r => _betManagerProvider.BetManager.TotalFeatureValue < r.WinAmount);
            
            // Add conditions
            provider.RegisterCondition("IsRegularSpins", new FuncCondition(() => !isFreeSpins.IsSatisfied() && !isRespins.IsSatisfied()));
            // Checks the provider's current response on every evaluation: there must be no
            // respins, the win must be above the feature value, and the win type must not be an
            // extra win.
            provider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>(r => !isRespins.IsSatisfied() && isPlayRandomSound.IsSatisfied(_responseProvider.Current) && !ExtraWinHelper.IsAnyExtraWin(_responseProvider.Current.WinType)));
            
            provider.RegisterCondition(Slot252ConditionConstants.RegularSpinsActive, new Slot252RegularSpinsCondition());
            provider.RegisterCondition(Slot252ConditionConstants.FreeSpinsActive, new Slot252FreeSpinsCondition());
            // The respins and giant respins conditions both take the same giant respins game stage
            // from the config.
            provider.RegisterCondition(Slot252ConditionConstants.ReSpinsActive, new Slot252ReSpinsCondition(_config.Respins.GiantRespinsGameStage));
            provider.RegisterCondition(Slot252ConditionConstants.GiantReSpinsActive, new Slot252GiantReSpinsCondition(_config.Respins.GiantRespinsGameStage));
        }
    }
}
