/*
 * Extends the Slot370 condition registration with one extra condition. After all base
 * registrations run, it adds a function condition under the IsFastSpins key, and that condition
 * reports the fast-spin data provider's feature flag.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Conditions;

namespace TelmeRia.Slot.Slot.Slot404.Conditions
{
    public class Slot404ConditionRegistrar : Slot370ConditionRegistrar
    {
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot404ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider, 
            IResponseProvider<Slot370MaasSpinModel> slotSpinResponseProvider,
            IResponseProvider<Slot370MaasStartGameModel> slotStartResponseProvider,
            IExtraWinDataProvider extraWinProvider,
            ISlotStateProvider slotStateProvider,
            FastSpinDataProvider fastSpinDataProvider)
            : base(responseProvider, slotSpinResponseProvider, slotStartResponseProvider, extraWinProvider, slotStateProvider)
        {
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        public override void RegisterConditions(IConditionProvider conditionProvider)
        {
            base.RegisterConditions(conditionProvider);
            
            // The lambda reads IsFastSpinFeatureEnabled only when it is invoked, not when the
            // condition is registered, so the result depends on the provider's state at check
            // time.
            FuncCondition isFastSpins = new FuncCondition(() => _fastSpinDataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(Slot404ConditionConstants.IsFastSpins, isFastSpins);
        }
    }
}
