/*
 * Registers this slot's conditions under string names with the given condition provider. Most
 * conditions are built from the current and previous SpinResponse. Some are wrapped with the
 * response provider so they read its responses, and others are registered bare or through
 * ToResponseCondition. Free-spin mode checks compare freeSpinModeId against the id lists in the
 * switcher config or the mode list from the free-spins info provider. The recovery condition
 * instead reads the Maas spin response and the start-game route provider.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Slot;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Providers;
using TelmeRia.Slot.Slot.Slot376.Model.FreeSpins;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot376.Conditions
{
    public class Slot376ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot376SwitcherConfig _switcherConfig;
        private readonly ISlot376FreeSpinsInfoProvider _freeSpinsInfoProvider;
        private readonly IResponseProvider<IBaseMaasResponse> _spinMaasResponse;
        private readonly IResponseProvider<IStartGameRoutResponse> _startGameNextRoutProvider;

        public Slot376ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider, Slot376SwitcherConfig switcherConfig, ISlot376FreeSpinsInfoProvider freeSpinsInfoProvider, IResponseProvider<IBaseMaasResponse> spinMaasResponse, IResponseProvider<IStartGameRoutResponse> startGameNextRoutProvider)
        {
            _responseProvider = responseProvider;
            _switcherConfig = switcherConfig;
            _freeSpinsInfoProvider = freeSpinsInfoProvider;
            _spinMaasResponse = spinMaasResponse;
            _startGameNextRoutProvider = startGameNextRoutProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var scatterCondition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinsCondition = new IsFreeSpins<SpinResponse>();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>();
            // Returns false when the current response has an empty FreeSpins collection. Otherwise
            // it compares the previous response's current and total counts: for example, 10 of 10
            // gives true and 9 of 10 gives false. With no previous response both sides are null
            // and compare equal, so the first response that has free spins also yields true.
            var firstFreeSpin = new FuncCondition(() =>
            {
                if (_responseProvider.Current.FreeSpins.Count <= 0)
                {
                    return false;
                }

                var currentFsLeft = _responseProvider.Previous?.CurrentFreeSpins;
                var totalFsLeft = _responseProvider.Previous?.TotalFreeSpins;

                return currentFsLeft == totalFsLeft;
            });
            // Matches a regular spin being recovered: no Maas spin response exists yet and the
            // start-game route is "spin".
            var isSpinsRecovery = new FuncCondition(() => _spinMaasResponse.Current == null && _startGameNextRoutProvider.Current.NextRoute == "spin");

            // IsRegularSpins, IsBaseGameMode and IsBaseGameModeWithProvider below are all this
            // inverse of the free-spins check, registered in different wrappings.
            ICondition<SpinResponse, SpinResponse> isRegularSpinsCondition = isFreeSpinsCondition.GetInverted();
            // Used for SlotInBaseGame; it checks only that the current response's CurrentFreeSpins
            // is 0.
            var isRegularFsModeCondition = new ResponseFuncCondition<SpinResponse>((current, _) => current.CurrentFreeSpins == 0);

            // With NewFreeSpinsCount at 0 the current mode id decides; with new spins awarded the
            // previous response's mode id decides, and a null previous response makes that branch
            // false. Example: previous id in the regular list, current id elsewhere, 5 new spins:
            // the condition is true.
            var isRegularFsModeCondition2 = new ResponseFuncCondition<SpinResponse>((current, prevState) =>
                (current.NewFreeSpinsCount == 0 && _switcherConfig.RegularFreeSpinEngineIndexes.Contains(current.freeSpinModeId)) ||
                prevState != null && current.NewFreeSpinsCount != 0 && _switcherConfig.RegularFreeSpinEngineIndexes.Contains(prevState.freeSpinModeId));

            // Same rule as the regular check above, applied to the extended mode id list.
            var isExtendedFsModeCondition = new ResponseFuncCondition<SpinResponse>((current, prevState) =>
                (current.NewFreeSpinsCount == 0 && _switcherConfig.ExtendedFreeSpinEngineIndexes.Contains(current.freeSpinModeId)) ||
                prevState != null && current.NewFreeSpinsCount != 0 && _switcherConfig.ExtendedFreeSpinEngineIndexes.Contains(prevState.freeSpinModeId));

            conditionProvider.RegisterCondition("IsScatter", scatterCondition);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpinsCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsBaseGameMode", isRegularSpinsCondition.ToResponseCondition());
            conditionProvider.RegisterCondition("IsBaseGameModeWithProvider", isRegularSpinsCondition.ToResponseCondition().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsRegularFreeSpinMode", isRegularFsModeCondition2.ToResponseCondition());
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpinsCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFirstFreeSpin", firstFreeSpin);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsWalkingIcons", isFreeSpinsCondition);
            // True only when there is no previous response, that is, on the first response
            // handled.
            conditionProvider.RegisterCondition("OnStartCondition", new ResponseFuncCondition<SpinResponse>((_, prevState) => prevState == null).WrapWithProvider(_responseProvider));
            // True whenever the current response carries the DYNAMIC_ICON feature; the previous
            // response is ignored.
            conditionProvider.RegisterCondition("ProgressCompleted", new ResponseFuncCondition<SpinResponse>((current, prevState) => current.IsFeatureExists("DYNAMIC_ICON")).WrapWithProvider(_responseProvider));
            // Constant condition that always evaluates to true.
            conditionProvider.RegisterCondition("IsSpinProgressActive", new ValueCondition(true));
            conditionProvider.RegisterCondition("SlotInBaseGame", isRegularFsModeCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsExtendedFreeSpinMode", isExtendedFsModeCondition.ToResponseCondition());
            var isCustomProgressLevelActive = new ResponseFuncCondition<SpinResponse>((current, prevState) => IsCustomProgressionActive(current, prevState)).WrapWithProvider(_responseProvider);
            conditionProvider.RegisterCondition("IsCustomProgressionActive", isCustomProgressLevelActive);
            // The property pattern also gives false when the current response is null.
            var isScattersActive = new ResponseFuncCondition<SpinResponse>((current, _) => current is { IsScatter: true }).WrapWithProvider(_responseProvider);
            // Because IsCustomProgressionActive is already false on scatter spins, this reduces to
            // the current response being a scatter.
            conditionProvider.RegisterCondition("IsChangingMode", isScattersActive.And(isCustomProgressLevelActive.GetInverted()));
            conditionProvider.RegisterCondition("IsRegularSpinsRecovery", isSpinsRecovery);
        }

        private bool IsCustomProgressionActive(SpinResponse current, SpinResponse previous)
        {
            // The mode id list is rebuilt on every evaluation and includes only modes with custom
            // progression and a non-empty Mode. Example: modes 2 and 4 qualify and the current id
            // is 4; without a scatter the result is true, and with a scatter it is false.
            var customProgFreeSpinMode = _freeSpinsInfoProvider.FreeSpinModes.Where(x => x.HasCustomProgression && !x.Mode.IsNullOrEmpty()).Select(x => x.Id).ToList();
            return customProgFreeSpinMode.Contains(current.freeSpinModeId) && !current.IsScatter;
        }
    }
}
