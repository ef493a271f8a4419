/*
 * Registers slot 336's named conditions with a condition provider, covering the base game, free
 * spins, re-spins and the red re-spin mode. FuncCondition lambdas read the response provider's
 * Previous and Current directly. ResponseFuncCondition lambdas receive them as (c, p) instead.
 * Pieces are combined with Or, And and GetInverted. A null Previous marks the first response after
 * loading, so several conditions treat it as a start or a recovery. Some instances are registered
 * under more than one name.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Features.FreeSpins.Scats.Data;
using System;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot336.ConditionRegistrar
{
    public class Slot336ConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlot336ScatDataProvider _scatDataProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot336ReSpinConfig _reSpinConfig;

        public Slot336ConditionRegistrar(
            ISlot336ScatDataProvider scatDataProvider,
            IBetManagerProvider betManagerProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot336ReSpinConfig reSpinConfig)
        {
            _scatDataProvider = scatDataProvider;
            _betManagerProvider = betManagerProvider;
            _responseProvider = responseProvider;
            _reSpinConfig = reSpinConfig;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            // True on the first response after loading (no previous) when the current response
            // still has re-spins.
            var isReSpinsRecovery = new ResponseFuncCondition<SpinResponse>((c, p) =>
                p == null && c?.ReSpinCount > 0);
            var isReSpinsOrReSpinsEnd = isReSpins.Or(isReSpinsEnd);
            // Base game means not free spins, not re-spins and not the re-spin end.
            var isBaseGame = isFreeSpins
                .GetInverted()
                .And(isReSpinsOrReSpinsEnd.GetInverted());

            var isFreeSpinsCondition = new IsFreeSpins<SpinResponse>();
            var isReSpinsCondition = new IsReSpins<SpinResponse>();

            // && binds tighter than ||. This is either a first response with free spins, or a
            // previous response with free spins together with the check on the current count.
            var isInFreeSpins = new FuncCondition(() =>
                _responseProvider.Previous == null && _responseProvider.Current.FreeSpins.Count > 0 ||
                _responseProvider.Previous != null && _responseProvider.Previous.FreeSpins.Count > 0 && _responseProvider.Current.FreeSpins.Count >= 0);
            // Detects the step from 0 to more than 0 re-spins: previous 0, current 3 is true;
            // previous 2, current 3 is false.
            var isReSpinsStart = new FuncCondition(() =>
                _responseProvider.Previous != null &&
                _responseProvider.Previous.ReSpinCount == 0 &&
                _responseProvider.Current != null &&
                _responseProvider.Current.ReSpinCount > 0);
            // The mirror step, from more than 0 re-spins to 0.
            var isReSpinsFinished = new FuncCondition(() =>
                _responseProvider.Previous != null &&
                _responseProvider.Previous.ReSpinCount > 0 &&
                _responseProvider.Current != null &&
                _responseProvider.Current.ReSpinCount == 0);
            var isReSpinsStartOnRecovery = new FuncCondition(() =>
                _responseProvider.Previous == null &&
                _responseProvider.Current != null &&
                _responseProvider.Current.ReSpinCount > 0);

            // Also true on the last re-spin: previous 1 and current 0 still passes through the
            // first clause.
            var isReSpinsContinues = new FuncCondition(() =>
                _responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0 ||
                _responseProvider.Current != null && _responseProvider.Current.ReSpinCount > 0);
            var isBeginReSpinOrRecovery = isReSpinsStart.Or(isReSpinsStartOnRecovery);
            
            // Either response counts, so the final re-spin, whose current mode may differ, still
            // counts as red when the previous mode was red.
            var isRsWithRedReSpinMode = new FuncCondition(() =>
                _responseProvider.Previous != null && _reSpinConfig.RedReSpinModeIds.Contains(_responseProvider.Previous.ReSpinModeId) ||
                _responseProvider.Current != null && _reSpinConfig.RedReSpinModeIds.Contains(_responseProvider.Current.ReSpinModeId));
            var isRedReSpin = isReSpinsContinues.And(isRsWithRedReSpinMode);
            // Unlike the condition above, this checks only the current response's mode.
            var isRedReSpinMode = new ResponseFuncCondition<SpinResponse>((c, p) => _reSpinConfig.RedReSpinModeIds.Contains(c.ReSpinModeId));
            var isBeginRedReSpinOrRecovery=isBeginReSpinOrRecovery.And(isRsWithRedReSpinMode);

            // False on the first response after loading, because Previous is null.
            var isFreeSpinStart = new FuncCondition(() => _responseProvider.Previous != null && _responseProvider.Previous.FreeSpins.Count == 0 &&
                                                          _responseProvider.Current.FreeSpins.Count > 0);

            // p?.FreeSpins.Count is null when there is no previous response, and null == 0 is
            // false, so this never fires on the first response.
            conditionProvider.RegisterCondition("IsFreeSpinsStart", new ResponseFuncCondition<SpinResponse>((c, p) =>
                c.FreeSpins.Count > 0 && p?.FreeSpins.Count == 0));
            conditionProvider.RegisterCondition("IsFreeSpinStart", isFreeSpinStart);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpinsCondition);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", new IsFreeSpinsEnd<SpinResponse>());
            conditionProvider.RegisterCondition("IsRegularSpins", new IsRegularSpin<SpinResponse>(isFreeSpinsCondition, new IsReSpins<SpinResponse>()));
            // The win must exceed the bet manager's TotalFeatureValue and must be neither an
            // extra-win type nor a bonus.
            conditionProvider.RegisterCondition("RandomSoundPlay", new FuncCondition<SpinResponse>( r => r.WinAmount > _betManagerProvider.BetManager.TotalFeatureValue && !r.WinType.IsAnyExtraWin() && !r.IsBonus));
            // True only while no previous response exists, reading the pair from the wrapped
            // response provider.
            conditionProvider.RegisterCondition("OnStartCondition", new ResponseFuncCondition<SpinResponse>((c, p) => p == null).WrapWithProvider( _responseProvider));
            
            conditionProvider.RegisterCondition("IsReSpins", isReSpinsCondition);
            conditionProvider.RegisterCondition("IsCustomReSpins", isReSpinsContinues);
            conditionProvider.RegisterCondition("IsFirstReSpin", isReSpinsStart);
            // The same instance as IsFirstReSpin, registered under the Slot326 constant name.
            conditionProvider.RegisterCondition(Slot326ConditionConstants.IsReSpinsStart, isReSpinsStart);
            conditionProvider.RegisterCondition("IsBaseGame", isBaseGame.ToResponseCondition());
            // isReSpinsEnd is registered twice: wrapped with the provider here, and unwrapped as
            // IsRsEnd.
            conditionProvider.RegisterCondition("IsReSpinsEnd", isReSpinsEnd.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsRsEnd", isReSpinsEnd);
            conditionProvider.RegisterCondition("HasNextReSpinsSession", HasNextReSpinsSession());
            conditionProvider.RegisterCondition("IsReSpinsRecovery", isReSpinsRecovery);
            conditionProvider.RegisterCondition("IsBeginReSpinOrRecovery", isBeginReSpinOrRecovery);

            // Ignores c and p and asks the scatter data provider whether there are new or extra
            // scatter icons.
            conditionProvider.RegisterCondition("IsNewScatIconsAvailable",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    _scatDataProvider.GetNewScatIcons().Any() || _scatDataProvider.GetExtraScatIcons().Any()));
            
            // A null previous response makes p?.FreeSpins.Count > 0 false, so a first response
            // never matches.
            conditionProvider.RegisterCondition(
                "Stm_ScatterToFreeSpins",
                new ResponseFuncCondition<SpinResponse>((c, p) => !c.IsBonus && c.FreeSpins.Count > 0 && p?.FreeSpins.Count > 0));
            
            // Ongoing free spins: there are free spins left and this is not their beginning, a
            // bonus or a scatter result.
            conditionProvider.RegisterCondition(
                "Stm_FreeSpins",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    !c.IsBonus && !c.IsScatter &&
                    c.FreeSpins.Count > 0 &&
                    !c.FreeSpins.IsBegin));
            
            // Free spins end when the current count is 0 and the previous one was above 0.
            conditionProvider.RegisterCondition(
                "Stm_EndFreeSpins",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    !c.IsBonus && !c.IsScatter &&
                    c.FreeSpins.Count == 0 &&
                    p?.FreeSpins.Count > 0));
            
            conditionProvider.RegisterCondition(
                "IsRedReSpin",
                isRedReSpin
            );
            
            conditionProvider.RegisterCondition("IsRedReSpinMode", isRedReSpinMode);
            
            conditionProvider.RegisterCondition(
                "IsBeginRedReSpinOrRecovery",
                isBeginRedReSpinOrRecovery
            );
            
            // The null-propagated comparison is false without a previous response.
            conditionProvider.RegisterCondition(
                "IsRsTriggerInFs",
                new ResponseFuncCondition<SpinResponse>((c, p) =>
                    c.ReSpinCount > 0 && p?.CurrentFreeSpins > 0
                )
            );
            
            conditionProvider.RegisterCondition(
                "IsRsTriggerInFsFuncCondition",
                isInFreeSpins.And(isReSpinsStart)
            );
            
            conditionProvider.RegisterCondition(
                "IsLastRsInFs",
                isInFreeSpins.And(isReSpinsFinished)
            );

            // A new FuncCondition is made on each call; it is true when the current response names
            // a next re-spin mode.
            FuncCondition HasNextReSpinsSession() =>
                new FuncCondition(() => _responseProvider.Current.GetNextReSpinModeId() != null);
        }
    }
}
