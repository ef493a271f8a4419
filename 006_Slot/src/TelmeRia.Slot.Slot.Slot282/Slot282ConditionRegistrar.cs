/*
 * Registers the named spin-response conditions that other Slot282 code looks up by key. One
 * IsFreeSpins instance is shared by the "IsFreeSpins" entry, the retrigger-popup condition and the
 * regular-spin check. Lambdas taking (c, p) compare the current response with the previous one.
 * The retrigger and "OnStartCondition" entries are wrapped with the response provider.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.FreeSpins.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared;
using TelmeRia.Shared.Managers;
using Monosyne.Scene.V3;
namespace TelmeRia.Slot.Slot.Slot282
{
    internal class Slot282ConditionRegistrar: IConditionRegistrar
    {
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot282ConditionRegistrar(
            IBetManagerProvider betManagerProvider, 
            IResponseProvider<SpinResponse> responseProvider)
        {
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            
            // A start needs free spins in the current response and none in the previous one. When
            // there is no previous response, p?.FreeSpins.Count is null, null == 0 is false, and
            // so the first response never counts as a start.
            conditionProvider.RegisterCondition("IsFreeSpinsStart", new ResponseFuncCondition<SpinResponse>((c, p) =>  c.FreeSpins.Count > 0 && p?.FreeSpins.Count == 0));
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
            // Fires only while free spins are active and the current response is a scatter hit.
            // The combined condition is converted to a response condition and then bound to the
            // response provider.
            conditionProvider.RegisterCondition(FreeSpinPopupConditions.ReTriggerFreeSpinsPopup, 
                isFreeSpins.And(new FuncCondition<SpinResponse, SpinResponse>((c, p) => c.IsScatter)).ToResponseCondition()
                .WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>());
            conditionProvider.RegisterCondition("IsRegularSpins", new IsRegularSpin<SpinResponse>(isFreeSpins,
                new IsReSpins<SpinResponse>()));
            // The bet manager is read each time this is evaluated, so the current
            // TotalFeatureValue applies. With a value of 100, a plain win of 150 passes, while a
            // win of 100 or any extra-win or bonus response does not.
            conditionProvider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>(r => r.WinAmount > _betManagerProvider.BetManager.TotalFeatureValue && !r.WinType.IsAnyExtraWin() && !r.IsBonus));
            // True only when no previous response exists, such as for the first response handled.
            conditionProvider.RegisterCondition("OnStartCondition", new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider(_responseProvider));
        }
    }
}
