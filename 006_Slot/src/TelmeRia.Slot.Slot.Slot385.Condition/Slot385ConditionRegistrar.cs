/*
 * Builds and registers the named re-spin conditions for a slot that runs either a single re-spin
 * layout or a double one with left and right halves. Mode-id checks are combined with re-spin
 * start, in-progress and end checks. When no spin response exists yet, the code falls back to the
 * start-game response, so a game restored mid re-spin is still recognised. Sticky-icon position
 * checks and fill checks on the transposed view reels are added on top. Every lambda reads the
 * injected providers when it is evaluated, not at registration, so results follow the latest
 * responses.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot385.Condition
{
    internal class Slot385ConditionRegistrar : IConditionRegistrar
    {
        private readonly ISlot317StickyIconRendererController _iconRendererController;
        private readonly Slot356DoubleRsReelConfig _rsReelConfig;
        private readonly Slot356IconsConfig _iconsConfig;
        private readonly Slot356SlotSwitcherConfig _switcherConfig;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        /// <summary>
        /// Used only for double re-spin checks; each engine's controller taken from it is cast to
        /// StickyIconController.
        /// </summary>
        private readonly DefaultStickyIconsCompositeReelController _compositeReelController;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Falls back to the start-game spin response when no previous response exists, for example
        /// on the first spin after restoring a game.
        /// </summary>
        private SpinResponse PrevSpinResponse =>
            _responseProvider.Previous ?? _startGameResponseProvider.Response.SpinResponse;

        /// <summary>
        /// Same fallback as PrevSpinResponse, applied to the current response.
        /// </summary>
        private SpinResponse CurrentSpinResponse =>
            _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public Slot385ConditionRegistrar(
            ISlot317StickyIconRendererController iconRendererController,
            Slot356DoubleRsReelConfig rsReelConfig,
            Slot356IconsConfig iconsConfig,
            Slot356SlotSwitcherConfig switcherConfig,
            IStartGameResponseProvider startGameResponseProvider,
            DefaultStickyIconsCompositeReelController compositeReelController,
            IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _iconRendererController = iconRendererController;
            _rsReelConfig = rsReelConfig;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _compositeReelController = compositeReelController;
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // The combined condition reads as (mode 5 or 7) and not the start spin, so the first
            // spin that opens these re-spins is excluded.
            var isReSpinsStart = new IsReSpinsStart<SpinResponse>();
            var isWhiteMultiplierMode = new IsReSpinModeId<SpinResponse>(6);
            var isDoubleMultiplierMode = new IsReSpinModeId<SpinResponse>(5);
            var isDoubleWhiteMultiplierMode = new IsReSpinModeId<SpinResponse>(7);
            var isDoubleRsWithMultiplier = isDoubleMultiplierMode
                .Or(isDoubleWhiteMultiplierMode)
                .And(isReSpinsStart.GetInverted());

            conditionProvider.RegisterCondition(
                "IsDoubleRsWithMultiplier",
                isDoubleRsWithMultiplier.ToResponseCondition());

            // Regular modes are 0 and 2, and double modes are 1, 3, 5 and 7. Mode 6 is in neither
            // group, so it satisfies neither IsRegularReSpins nor IsDoubleReSpins.
            var isReSpins = new IsReSpins<SpinResponse>();
            var isReSpinsEnd = new IsReSpinsEnd<SpinResponse>();
            var isRegularMode = new IsReSpinModeId<SpinResponse>(0);
            var isWhiteMode = new IsReSpinModeId<SpinResponse>(2);
            var isRegularModes = isRegularMode.Or(isWhiteMode);
            var isDoubleMode = new IsReSpinModeId<SpinResponse>(1);
            var isDoubleWhiteMode = new IsReSpinModeId<SpinResponse>(3);
            var isDoubleModes = isDoubleMode
                .Or(isDoubleWhiteMode)
                .Or(isDoubleMultiplierMode)
                .Or(isDoubleWhiteMultiplierMode);

            // The lambda ignores its response arguments. It is true only while no current response
            // has arrived and the start-game response still has re-spins left.
            var doubleRsWithoutStartCondition = new ResponseFuncCondition<SpinResponse>(
                (p, c) => _responseProvider.Current == null
                          && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0);

            // Adds a third check to the previous condition: the start-game mode id must be listed
            // in DoubleSlotRsModeIds.
            var doubleRsRecoveryCondition = new ResponseFuncCondition<SpinResponse>(
                (c, p) => _responseProvider.Current == null
                          && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0
                          && _switcherConfig.DoubleSlotRsModeIds
                              .Contains(_startGameResponseProvider.Response.SpinResponse.ReSpinModeId));

            // Matches in-progress spins, the last re-spin and restored re-spins, but not the spin
            // that starts them.
            var isAnyRsWithoutStart = isReSpins
                .Or(isReSpinsEnd)
                .Or(doubleRsWithoutStartCondition)
                .ToResponseCondition();

            var isDoubleReSpins = isAnyRsWithoutStart
                .And(isDoubleModes)
                .ToResponseCondition();

            var isRegularReSpins = isAnyRsWithoutStart
                .And(isRegularModes)
                .ToResponseCondition();

            // Unlike IsAnyRsWithoutStart, this one also matches the starting spin.
            var isAnyRsCondition = isReSpins
                .Or(doubleRsWithoutStartCondition)
                .Or(isReSpinsStart)
                .Or(isReSpinsEnd)
                .ToResponseCondition();

            // Each fill check first requires IsDoubleReSpins against _responseProvider, so outside
            // double re-spins it is false without scanning any reels. ViewReels are transposed so
            // IsLeftSlotFilled and IsRightSlotFilled can index them as [line][reel].
            var isPrevLeftSlotFilled = new FuncCondition(
                () => isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied()
                      && IsLeftSlotFilled(PrevSpinResponse.ViewReels.Transpose()));

            var isPrevRightSlotFilled = new FuncCondition(
                () => isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied()
                      && IsRightSlotFilled(PrevSpinResponse.ViewReels.Transpose()));

            var isCurrentLeftSlotFilled = new FuncCondition(
                () => isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied()
                      && IsLeftSlotFilled(CurrentSpinResponse.ViewReels.Transpose()));

            var isCurrentRightSlotFilled = new FuncCondition(
                () => isDoubleReSpins.WrapWithProvider(_responseProvider).IsSatisfied()
                      && IsRightSlotFilled(CurrentSpinResponse.ViewReels.Transpose()));

            // The condition is rebuilt on every evaluation and computes (not prev and current) or
            // not current. It is false only when the slot was filled both before and after this
            // spin. Traced: prev filled, current filled gives false; prev empty, current filled
            // gives true; current not filled gives true.
            var isNotFilledWithFirstFilledSpinLeftSlot = new FuncCondition(() =>
                isPrevLeftSlotFilled.GetInverted()
                    .And(isCurrentLeftSlotFilled)
                    .Or(isCurrentLeftSlotFilled.GetInverted())
                    .IsSatisfied());

            var isNotFilledWithFirstFilledSpinRightSlot = new FuncCondition(() =>
                isPrevRightSlotFilled.GetInverted()
                    .And(isCurrentRightSlotFilled)
                    .Or(isCurrentRightSlotFilled.GetInverted())
                    .IsSatisfied());

            // Always reads the start-game response, whatever responses have arrived since. Modes
            // 2, 3, 6 and 7 count as white.
            var isStartWhiteMode = new FuncCondition(() =>
                _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 2
                || _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 3
                || _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 6
                || _startGameResponseProvider.Response.SpinResponse.ReSpinModeId == 7);

            // The response-based mode check is wrapped over _responseProvider and then ORed with
            // the start-game check. A game that started in a white mode therefore stays white for
            // this condition after later responses.
            var isWhiteCondition = isWhiteMode
                .Or(isDoubleWhiteMode)
                .Or(isWhiteMultiplierMode)
                .Or(isDoubleWhiteMultiplierMode)
                .ToWrappedShortCondition(_responseProvider)
                .Or(isStartWhiteMode);

            // Reads Current directly, with no fallback to the start-game response.
            var isCommunalJackPotWin = new FuncCondition(() =>
                _responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE")
            );

            // These are parameterised conditions: the position checks take an engine index and a
            // reel index, and the line checks take an engine index.
            var isIconExistsOnPositionDoubleRs =
                new FuncCondition<int, int>(IsIconExistsOnPositionForDoubleRs);

            var isLineFullForDoubleRs =
                new FuncCondition<int>(IsLineFullForDoubleRs);

            var isIconExistsOnPositionDoubleSingleRs =
                new FuncCondition<int, int>(IsIconExistsOnPositionForSingleRs);
            
            var isLineFullDoubleForSingleRs =
                new FuncCondition<int>(IsLineFullForSingleRs);
            
            conditionProvider.RegisterCondition("IsWhiteReSpins", isWhiteCondition);
            conditionProvider.RegisterCondition(
                "IsAnyRsWithoutStart",
                isAnyRsWithoutStart.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsAnyRs", isAnyRsCondition.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsRsEnd", isReSpinsEnd.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsIconExistsOnPositionDoubleRs", isIconExistsOnPositionDoubleRs);
            conditionProvider.RegisterCondition("IsLineFullForDoubleRs", isLineFullForDoubleRs);
            conditionProvider.RegisterCondition("IsIconExistsOnPositionSingleRs", isIconExistsOnPositionDoubleSingleRs);
            conditionProvider.RegisterCondition("IsLineFullForSingleRs", isLineFullDoubleForSingleRs);
            // The communal jackpot feature check is exposed under the name IsMegaJackpotWin.
            conditionProvider.RegisterCondition("IsMegaJackpotWin", isCommunalJackPotWin);
            // These are registered as response conditions without being wrapped over
            // _responseProvider, unlike the short conditions above.
            conditionProvider.RegisterCondition("IsDoubleReSpins", isDoubleReSpins.ToResponseCondition());
            conditionProvider.RegisterCondition("IsRegularReSpins", isRegularReSpins.ToResponseCondition());
            conditionProvider.RegisterCondition(
                "IsDoubleReSpinsRecovery",
                doubleRsRecoveryCondition
                    .ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsCurrentLeftSlotFilled", isCurrentLeftSlotFilled);
            conditionProvider.RegisterCondition("IsCurrentRightSlotFilled", isCurrentRightSlotFilled);
            conditionProvider.RegisterCondition(
                "IsNotFilledWithFirstFilledSpinLeftSlot",
                isNotFilledWithFirstFilledSpinLeftSlot);

            conditionProvider.RegisterCondition(
                "IsNotFilledWithFirstFilledSpinRightSlot",
                isNotFilledWithFirstFilledSpinRightSlot);
        }

        private bool IsIconExistsOnPositionForSingleRs(int engineIndex, int reelIndex)
        {
            return _iconRendererController.IsIconExist(engineIndex, reelIndex);
        }

        private bool IsLineFullForSingleRs(int engineIndex)
        {
            // True when every reel index from 0 up to that engine's ReelCount minus one has an
            // icon. A ReelCount of 0 gives true, because All holds on an empty range.
            return Enumerable.Range(
                    0,
                    _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                .All(i => _iconRendererController.IsIconExist(engineIndex, i));
        }

        private bool IsIconExistsOnPositionForDoubleRs(int engineIndex, int reelIndex)
        {
            // The cast throws InvalidCastException if the engine's controller is not a
            // StickyIconController.
            return ((StickyIconController)_compositeReelController
                    .GetController(engineIndex))
                .IsExists(GetPosition(reelIndex, engineIndex));
        }

        private bool IsLineFullForDoubleRs(int engineIndex)
        {
            // Same full-line rule as IsLineFullForSingleRs, but each reel is mapped to a composite
            // grid position before checking the sticky-icon controller.
            return Enumerable.Range(
                    0,
                    _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                .All(i => ((StickyIconController)_compositeReelController
                        .GetController(engineIndex))
                    .IsExists(GetPosition(i, engineIndex)));
        }
        
        /// <summary>
        /// Maps an engine-local reel to a point whose x is the grid column and whose y is the line
        /// that engine stands for.
        /// </summary>
        private Point GetPosition(int reelIndex, int engineIndex)
        {
            // Engines with index above 7 are placed in the right half, so their reels are shifted
            // by LeftSlotReelCount. Example: with LeftSlotReelCount 5, engine 9 and reel 2 give x
            // 7 and y LineIndexByEngineIndex[9].
            if (engineIndex > 7)
            {
                return new Point(
                    reelIndex + _rsReelConfig.LeftSlotReelCount,
                    _switcherConfig.LineIndexByEngineIndex[engineIndex]);
            }

            return new Point(reelIndex, _switcherConfig.LineIndexByEngineIndex[engineIndex]);
        }

        /// <summary>
        /// Checks every line of the left reels, excluding the bonus reel, and returns false at the
        /// first EmptyIconId.
        /// </summary>
        private bool IsLeftSlotFilled(List<List<int>> viewReels)
        {
            for (var i = 0; i < _rsReelConfig.LeftSlotReelCountWithoutBonusReel; i++)
            {
                for (var j = 0; j < _rsReelConfig.LinesCount; j++)
                {
                    if (viewReels[j][i] == _iconsConfig.EmptyIconId)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool IsRightSlotFilled(List<List<int>> viewReels)
        {
            // Scans from LeftSlotReelCount up to ReelCount minus 2, so the last reel is skipped.
            // Example: with ReelCount 11 and LeftSlotReelCount 5, reels 5 through 9 are checked.
            for (var i = _rsReelConfig.LeftSlotReelCount; i < _rsReelConfig.ReelCount - 1; i++)
            {
                for (var j = 0; j < _rsReelConfig.LinesCount; j++)
                {
                    if (viewReels[j][i] == _iconsConfig.EmptyIconId)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
