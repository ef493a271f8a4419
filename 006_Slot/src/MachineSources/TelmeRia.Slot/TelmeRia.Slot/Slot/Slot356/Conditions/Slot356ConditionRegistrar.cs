/*
 * Builds and registers the named conditions that drive this slot's re-spin features. Response
 * predicates cover re-spin start and end, re-spin mode ids, and recovery from the start-game
 * response; they are combined with Or and And, then wrapped with the spin response provider. When
 * the provider has no current or previous response, the start-game response's spin response is
 * read instead. Fill checks scan the view reels for the empty icon id. Position checks ask the
 * sticky icon renderer controller in single re-spins, or the composite reel controller in double
 * re-spins. The lambdas read the providers each time they are evaluated, not when they are
 * registered.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot356.Conditions
{
    internal class Slot356ConditionRegistrar : IConditionRegistrar
    {
        /// <summary>
        /// Answers icon-presence queries for single re-spins; double re-spins go through the
        /// composite reel controller instead.
        /// </summary>
        private readonly ISlot317StickyIconRendererController _iconRendererController;
        private readonly Slot356DoubleRsReelConfig _rsReelConfig;
        private readonly Slot356IconsConfig _iconsConfig;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly DefaultStickyIconsCompositeReelController _compositeReelController;
        private readonly IMultiReelEngine _multiReelEngine;

        /// <summary>
        /// The previous spin response, or the start-game response's spin response when the provider
        /// has no previous one.
        /// </summary>
        private SpinResponse PrevSpinResponse => _responseProvider.Previous ??
                                                 _startGameResponseProvider.Response.SpinResponse;

        private SpinResponse CurrentSpinResponse => _responseProvider.Current ??
                                                    _startGameResponseProvider.Response.SpinResponse;

        public Slot356ConditionRegistrar(ISlot317StickyIconRendererController iconRendererController,
            Slot356DoubleRsReelConfig rsReelConfig, Slot356IconsConfig iconsConfig, Slot356SlotSwitcherConfig switcherConfig,
            IStartGameResponseProvider startGameResponseProvider, IResponseProvider<SpinResponse> responseProvider,
            DefaultStickyIconsCompositeReelController compositeReelController, IMultiReelEngine multiReelEngine)
        {
            _iconRendererController = iconRendererController;
            _rsReelConfig = rsReelConfig;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _compositeReelController = compositeReelController;
            _multiReelEngine = multiReelEngine;

        }

        /// <summary>
        /// Each condition is built once here, but the FuncCondition and ResponseFuncCondition
        /// lambdas read the providers on every evaluation, so their results follow the latest
        /// responses.
        /// </summary>
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isRegularReSpinsStart = new IsReSpins<SpinResponse>();
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            var isRsEnd = new IsReSpinsEnd<SpinResponse>();
            // Mode ids 0 and 2 together form the black trigger, and ids 1 and 3 form the white
            // trigger.
            var isBlackRsStartCondition = new IsReSpinModeId<SpinResponse>(0);
            var isBlackRsTriggerCondition = new IsReSpinModeId<SpinResponse>(2);
            var isBlackTrigger = isBlackRsStartCondition.Or(isBlackRsTriggerCondition);

            var isWhiteRsStartCondition = new IsReSpinModeId<SpinResponse>(1);
            var isWhiteRsTriggerCondition = new IsReSpinModeId<SpinResponse>(3);
            var isWhiteTrigger = isWhiteRsStartCondition.Or(isWhiteRsTriggerCondition);
            // Recovery case: there is no current spin response yet, but the start-game response
            // still reports re-spins left (ReSpinCount > 0).
            var isMegaRecoveryRsCondition = new ResponseFuncCondition<SpinResponse>((p, c) =>
                _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0);

            // Same test as the recovery above, further limited to re-spin mode ids listed in
            // DoubleSlotRsModeIds of the switcher config.
            var isDoubleRecovery = new ResponseFuncCondition<SpinResponse>((c, p) =>
                _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0 &&
                _switcherConfig.DoubleSlotRsModeIds.Contains(_startGameResponseProvider.Response.SpinResponse.ReSpinModeId));


            // Matches ongoing re-spins, the re-spin end, or recovery, but not the IsReSpinsStart
            // case on its own.
            var isAnyRsWhthoutSrart = isRegularReSpinsStart.Or(isRsEnd)
                .Or(isMegaRecoveryRsCondition)
                .ToResponseCondition();

            // The same re-spin states split by mode: the white ids give double re-spins and the
            // black ids give regular re-spins.
            var isDoubleReSpins = isAnyRsWhthoutSrart
                .And(isWhiteTrigger).ToResponseCondition();
            var isRegularReSpins = isAnyRsWhthoutSrart
                .And(isBlackTrigger).ToResponseCondition();
            // Unlike isAnyRsWhthoutSrart, this also counts the spin that starts re-spins.
            var isAnyRs = isRegularReSpinsStart.Or(isMegaRecoveryRsCondition).Or(isReSpinsStart).Or(isRsEnd).ToResponseCondition();

            var wrappedIsAnyRsWhthoutSrart = isAnyRsWhthoutSrart.ToWrappedShortCondition(_responseProvider);
            var wrappedIsRsEnd = isRsEnd.ToWrappedShortCondition(_responseProvider);
            var isDoubleReSpinsRecovery = isDoubleRecovery.ToWrappedShortCondition(_responseProvider);


            // Every fill condition first requires double re-spins, so all four are false during
            // regular re-spins or when no re-spins are active.
            var isCurrentLeftSlotFilled = new FuncCondition(() =>
                isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied() &&
                IsLeftSlotFilled(CurrentSpinResponse.ViewReels.Transpose()));

            var isCurrentRightSlotFilled = new FuncCondition(() =>
                isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied() &&
                IsRightSlotFilled(CurrentSpinResponse.ViewReels.Transpose()));

            var isPrevLeftSlotFilled = new FuncCondition(() =>
                isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied() &&
                IsLeftSlotFilled(PrevSpinResponse.ViewReels.Transpose()));

            var isPrevRightSlotFilled = new FuncCondition(() =>
                isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied() &&
                IsRightSlotFilled(PrevSpinResponse.ViewReels.Transpose()));
            
            // False only when the left slot was filled on both the previous and the current
            // response. Prev filled and current filled gives false; prev empty and current filled
            // gives true; current not filled gives true.
            var isNotFilledWithFirstFilledSpinLeftSlot = new FuncCondition(() =>
                (isPrevLeftSlotFilled.GetInverted().And(isCurrentLeftSlotFilled))
                .Or(isCurrentLeftSlotFilled.GetInverted())
                .IsSatisfied());

            var isNotFilledWithFirstFilledSpinRightSlot = new FuncCondition(() =>
                (isPrevRightSlotFilled.GetInverted().And(isCurrentRightSlotFilled))
                .Or(isCurrentRightSlotFilled.GetInverted())
                .IsSatisfied());

            // Reads only the start-game response, whatever the current spin says.
            var isRegularRecoveryRs = new FuncCondition(()=> 
                _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 2 || _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 3);

            // True for mode id 2 or 3 on the wrapped responses, or when the start-game response
            // has mode id 2 or 3.
            var isWhiteReSpins = isBlackRsTriggerCondition.Or(isWhiteRsTriggerCondition).ToWrappedShortCondition(_responseProvider).Or(isRegularRecoveryRs);
            // Looks for the feature string on the current response only.
            var isMegaWin = new FuncCondition(() =>
                _responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"));


            // Parameterised conditions; callers supply the engine index and, for the position
            // checks, the reel index.
            FuncCondition<int, int> isIconExistsOnPositionDoubleRs = new(IsIconExistsOnPositionForDoubleRs);
            FuncCondition<int> isLineFullForDoubleRs = new(IsLineFullForDoubleRs);
            FuncCondition<int, int> isIconExistsOnPositionForSingleRs = new(IsIconExistsOnPositionForSingleRs);
            FuncCondition<int> isLineFullForSingleRs = new(IsLineFullForSingleRs);

            // The strings are the keys under which the condition provider stores each condition.
            conditionProvider.RegisterCondition("IsWhiteReSpins", isWhiteReSpins);
            conditionProvider.RegisterCondition("IsAnyRsWithoutStart", wrappedIsAnyRsWhthoutSrart);
            conditionProvider.RegisterCondition("IsAnyRs", isAnyRs.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsRsEnd", wrappedIsRsEnd);
            conditionProvider.RegisterCondition("IsIconExistsOnPositionDoubleRs", isIconExistsOnPositionDoubleRs);
            conditionProvider.RegisterCondition("IsLineFullForDoubleRs",  isLineFullForDoubleRs);
            conditionProvider.RegisterCondition("IsIconExistsOnPositionSingleRs", isIconExistsOnPositionForSingleRs);
            conditionProvider.RegisterCondition("IsLineFullForSingleRs", isLineFullForSingleRs);
            conditionProvider.RegisterCondition("IsMegaJackpotWin", isMegaWin);
            conditionProvider.RegisterCondition("IsDoubleReSpins", isDoubleReSpins.ToResponseCondition());
            conditionProvider.RegisterCondition("IsRegularReSpins", isRegularReSpins.ToResponseCondition());
            conditionProvider.RegisterCondition("IsDoubleReSpinsRecovery", isDoubleReSpinsRecovery);
            conditionProvider.RegisterCondition("IsCurrentLeftSlotFilled", isCurrentLeftSlotFilled);
            conditionProvider.RegisterCondition("IsCurrentRightSlotFilled", isCurrentRightSlotFilled);
            conditionProvider.RegisterCondition("IsNotFilledWithFirstFilledSpinLeftSlot", isNotFilledWithFirstFilledSpinLeftSlot);
            conditionProvider.RegisterCondition("IsNotFilledWithFirstFilledSpinRightSlot", isNotFilledWithFirstFilledSpinRightSlot);
        }

        private bool IsIconExistsOnPositionForSingleRs(int engineIndex, int reelIndex)
        {
            return _iconRendererController.IsIconExist(engineIndex, reelIndex);
        }

        /// <summary>
        /// True only if every reel from 0 to ReelCount - 1 of that engine has an icon. ReelCount
        /// comes from the engine's internal config, and a count of zero gives true because All
        /// holds on an empty range.
        /// </summary>
        private bool IsLineFullForSingleRs(int engineIndex)
        {
            return Enumerable.Range(0, _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                .All(i => _iconRendererController.IsIconExist(engineIndex, i));
        }

        /// <summary>
        /// Asks the per-engine controller of the composite reel controller, using the point that
        /// GetPosition maps to.
        /// </summary>
        private bool IsIconExistsOnPositionForDoubleRs(int engineIndex, int reelIndex)
        {
            var isExist = _compositeReelController.GetController(engineIndex).IsExists(GetPosition(reelIndex, engineIndex));
            return isExist;
        }
        
        private bool IsLineFullForDoubleRs(int engineIndex)
        {
            var isLineFull = Enumerable.Range(0, _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                .All(i => _compositeReelController.GetController(engineIndex).IsExists(GetPosition(i, engineIndex)));
            return isLineFull;
        }
        
        /// <summary>
        /// X is the reel index, shifted by LeftSlotReelCount for engine indexes above 7; Y is the
        /// line taken from LineIndexByEngineIndex. With LeftSlotReelCount 5, engine 8 and reel 2
        /// give X 7, while engine 3 and reel 2 give X 2.
        /// </summary>
        private Point GetPosition(int reelIndex, int engineIndex) =>
            engineIndex > 7
                ? new Point(reelIndex + _rsReelConfig.LeftSlotReelCount,
                    _switcherConfig.LineIndexByEngineIndex[engineIndex])
                : new Point(reelIndex, _switcherConfig.LineIndexByEngineIndex[engineIndex]);

        /// <summary>
        /// The transposed grid is indexed by line first, then by reel. This scans reels 0 to
        /// LeftSlotReelCountWithoutBonusReel - 1 on every line and returns false at the first empty
        /// icon.
        /// </summary>
        private bool IsLeftSlotFilled(List<List<int>> viewReels)
        {
            for (var reelIndex = 0; reelIndex < _rsReelConfig.LeftSlotReelCountWithoutBonusReel; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < _rsReelConfig.LinesCount; lineIndex++)
                {
                    if (viewReels[lineIndex][reelIndex] == _iconsConfig.EmptyIconId)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Scans reels from LeftSlotReelCount up to ReelCount - 2; the last reel is not checked.
        /// With LeftSlotReelCount 6 and ReelCount 13, reels 6 to 11 are checked.
        /// </summary>
        private bool IsRightSlotFilled(List<List<int>> viewReels)
        {
            for (var reelIndex = _rsReelConfig.LeftSlotReelCount; reelIndex < _rsReelConfig.ReelCount - 1; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < _rsReelConfig.LinesCount; lineIndex++)
                {
                    if (viewReels[lineIndex][reelIndex] == _iconsConfig.EmptyIconId)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
