/*
 * Builds the named conditions Slot339 uses to branch on spin state and registers them with a
 * condition provider. Most are lambdas over two responses, c and p, combined with And, Or and
 * GetInverted, then bound to the spin response provider before registration; a few read the
 * progress-panel data instead. Respin start and end are detected as changes in ReSpinCount between
 * p and c. The giant and super variants add checks on the first cell of ViewReels[0] or
 * ViewReels[3] and on ReSpinModeId.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;

namespace TelmeRia.Slot.Slot.Slot339.Conditions
{
    public class Slot339ConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339ConditionRegistrar(
            ISlot339ProgressPanelDataProvider dataProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot339IconsConfig iconsConfig)
        {
            _dataProvider = dataProvider;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // IsScatter is bound to the response provider here, so it is registered below as is.
            var isScatter = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFs = new IsFreeSpins<SpinResponse>();
            var isFse = new IsFreeSpinsEnd<SpinResponse>();
            var isReSpins = new IsReSpins<SpinResponse>();
            // Covers any free-spin or respin state, including their end spins; inverting it on the
            // next line gives the regular-spin condition.
            var isEndStartConditions = isFs.Or(isFse).Or(isReSpins.Or(new IsReSpinsEnd<SpinResponse>()));
            var isRegularSpins = isEndStartConditions.GetInverted();
            // True only when p exists with ReSpinCount 0 and c has ReSpinCount above 0, for
            // example 0 then 3; a null p never matches.
            var startSuperCondition = new ResponseFuncCondition<SpinResponse>(
                (c, p) =>
                    p is { ReSpinCount: 0 } && c is { ReSpinCount: > 0 });
            // Mirror of the start check: p must exist with a non-zero ReSpinCount and c must have
            // 0, for example 1 then 0.
            var endSuperCondition = new ResponseFuncCondition<SpinResponse>(
                (c, p) =>
                    p is { ReSpinCount: not 0 } && c is { ReSpinCount: 0 });
            var superStartCondition = startSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => c.ReSpinModeId == (int)ReSpinModeId.SUPER));
            // Matches when the current response reports progress value 20 while respins are
            // active, whatever the change in ReSpinCount.
            var superRecoveryCondition = new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        c.GetProgressValue() == 20)
                .And(new IsReSpins<SpinResponse>());
            // A respin run counts as a super end only if it ended while p was in SUPER mode.
            var superEndCondition = endSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => p is { ReSpinModeId: (int)ReSpinModeId.SUPER }));
            var showStartPopupCondition = isFs.Or(isReSpins)
                .GetInverted()
                .Reduce(
                    x => x,
                    _ => null);
            // Checks the first cell of ViewReels[0] against GiantCashIconIds; the right-hand
            // variants do the same check on ViewReels[3].
            var leftGiantStartCondition = startSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[0][0])
                        && c.ReSpinCount > 0
                        && p == null));
            
            var rightGiantStartCondition = startSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[3][0])
                        && c.ReSpinCount > 0
                        && p == null));
            
            var leftGiantCondition = endSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        (p is not { ReSpinCount: 0 })
                        && _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[0][0])));
            var rightGiantCondition = endSuperCondition
                .And(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        (p is not { ReSpinCount: 0 })
                        && _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[3][0])));
            
            // Matches whenever the current response has a giant id in that cell while respins are
            // running, or on the end transition with a giant there.
            var isReSpinWithGiantLeft = leftGiantStartCondition
                .Or(new ResponseFuncCondition<SpinResponse>(
                        (c, p) => _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[0][0])
                                  && c.ReSpinCount > 0)
                    .Or(leftGiantCondition));
            
            var isReSpinWithGiantRight = rightGiantStartCondition
                .Or(new ResponseFuncCondition<SpinResponse>(
                    (c, p) => _iconsConfig.GiantCashIconIds.Contains(c.ViewReels[3][0])
                              && c.ReSpinCount > 0)
                    .Or(rightGiantCondition));
            
            // Reads the progress panel rather than the response: progress must be exactly 19 with
            // no free spins pending, the same 19 threshold used when pricing cash icons.
            var isNextReSpinsSuperCondition = new ResponseFuncCondition<SpinResponse>(
                    (c, p) => _dataProvider.GetData().CurrentProgress == 19
                              && c.FreeSpins.Count <= 0);
            // Requires a previous response and no free spins in either response, so a response
            // with p null never updates progress.
            var isNeedToUpdateProgress = new ResponseFuncCondition<SpinResponse>(
                    (c, p) => 
                        p != null
                        && p.FreeSpins.Count <= 0
                        && c.FreeSpins.Count <= 0);
            
            // True at the last progress step; for example, ProgressSize 20 gives CurrentProgress
            // 19. GetData is called twice on each evaluation.
            var isMaxProgressive = new FuncCondition(() =>
                _dataProvider.GetData().CurrentProgress == _dataProvider.GetData().ProgressSize - 1);
            
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpins", isFs.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpins", isReSpins.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFse.WrapWithProvider(_responseProvider));
            // The same start transition is registered under two keys, IsReSpinsStart and
            // IsReSpinTrigger.
            conditionProvider.RegisterCondition("IsReSpinsStart", startSuperCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinTrigger", startSuperCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinsEnd", endSuperCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinWithGiantLeft", isReSpinWithGiantLeft.ToResponseCondition().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsReSpinWithGiantRight", isReSpinWithGiantRight.ToResponseCondition().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsSuperReSpinsRecovery", superRecoveryCondition.ToResponseCondition().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsSuperReSpinsStart", superStartCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsSuperReSpinsEnd", superEndCondition.ToWrappedShortCondition(_responseProvider));
            // ShowStartPopup and IsMaxProgressive are registered without the response-provider
            // wrapping applied to the other conditions.
            conditionProvider.RegisterCondition("ShowStartPopup", showStartPopupCondition);
            conditionProvider.RegisterCondition("IsNextReSpinsSuper", isNextReSpinsSuperCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsNeedToUpdateProgress", isNeedToUpdateProgress.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsMaxProgressive", isMaxProgressive);
        }
    }
}
