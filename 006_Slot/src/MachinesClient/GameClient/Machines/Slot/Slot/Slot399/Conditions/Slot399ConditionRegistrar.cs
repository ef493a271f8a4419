/*
 * Adds a fast-spin condition for slot 399 on top of the slot 361 condition set. The condition is
 * registered under the `IsFastSpins` key. Each time it is checked, it reads
 * `IsFastSpinFeatureEnabled` from the injected fast-spin data provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Conditions;
using TelmeRia.Slot.Slot.Slot361.Jackpot;
using TelmeRia.Slot.Slot.Slot361.Model;

namespace TelmeRia.Slot.Slot.Slot399.Conditions {
    public class Slot399ConditionRegistrar : Slot361ConditionRegistrar {
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot399ConditionRegistrar(
            IResponseProvider<SpinResponse> responseProvider,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider,
            Slot361IconsConfig iconsConfig,
            Slot361JackpotDataQueue jackpotDataQueue,
            IExtraWinDataProvider extraWinProvider,
            FastSpinDataProvider fastSpinDataProvider)
            : base(responseProvider, maasSpinResponseProvider, iconsConfig, jackpotDataQueue, extraWinProvider) {
            _fastSpinDataProvider = fastSpinDataProvider;
        }

        /// <summary>
        /// The base registrations run first, so every slot 361 condition is present before the
        /// extra one is added.
        /// </summary>
        public override void RegisterConditions(IConditionProvider conditionProvider) {
            base.RegisterConditions(conditionProvider);
            // The lambda reads the provider on every check, so later changes in the provider's
            // state are reflected.
            var isFastSpin = new FuncCondition(() => _fastSpinDataProvider.IsFastSpinFeatureEnabled);
            conditionProvider.RegisterCondition(Slot399ConditionConstants.IsFastSpins, isFastSpin);
        }
    }
}
