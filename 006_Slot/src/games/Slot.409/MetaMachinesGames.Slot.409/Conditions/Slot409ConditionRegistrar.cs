/*
 * Builds the named conditions this slot's flow checks, and registers them with a condition
 * provider. Spin-type conditions are composed from free-spin and respin predicates and bound to
 * the spin response provider. Respin counter conditions read per-grid counters, current and
 * previous, by tag. Grid conditions ask the single- or double-mode sticky-icon controllers whether
 * icons exist on the row that the switcher config assigns to each engine. All func-based
 * conditions are evaluated lazily, so they reflect state at check time, not at registration.
 */
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot409.Conditions
{
    internal class Slot409ConditionRegistrar : IConditionRegistrar
    {
        #region Fields
        /// <summary>
        /// Gives current and previous respin counters for the "GRID_0" and "GRID_1" tags; it is
        /// read only when the counter conditions are evaluated.
        /// </summary>
        private readonly Slot409DoubleRsCounterProvider _rsCounterProvider;
        private readonly Slot409ParamsConfig _paramsConfig;
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        /// <summary>
        /// Sticky-icon controllers for double respin mode, queried with positions from
        /// GetPositionForDouble.
        /// </summary>
        private readonly DefaultStickyIconsCompositeReelController _compositeReelDoubleController;
        /// <summary>
        /// Sticky-icon controllers for single respin mode, queried with positions from GetPosition.
        /// </summary>
        private readonly DefaultStickyIconsCompositeReelController _compositeReelSingleController;
        private readonly IMultiReelEngine _multiReelEngine;
        #endregion

        /// <summary>
        /// Falls back to the start-game response's spin when the provider has no previous or
        /// current response, such as right after a session is restored.
        /// </summary>
        private SpinResponse PrevSpinResponse => _responseProvider.Previous ?? _startGameResponseProvider.Response.SpinResponse;
        private SpinResponse CurrentSpinResponse => _responseProvider.Current ?? _startGameResponseProvider.Response.SpinResponse;

        public Slot409ConditionRegistrar(Slot409DoubleRsCounterProvider rsCounterProvider,
                                                Slot409ParamsConfig paramsConfig,
                                                Slot409IconsConfig iconsConfig,
                                                Slot409SwitcherConfig switcherConfig,
                                                IResponseProvider<SpinResponse> responseProvider,
                                                IStartGameResponseProvider startGameResponseProvider,
                                                DefaultStickyIconsCompositeReelController compositeReelDoubleController,
                                                DefaultStickyIconsCompositeReelController compositeReelSingleController,
                                                IMultiReelEngine multiReelEngine)
        {
            _rsCounterProvider = rsCounterProvider;
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _compositeReelDoubleController = compositeReelDoubleController;
            _compositeReelSingleController = compositeReelSingleController;
            _multiReelEngine = multiReelEngine;
        }

        /// <summary>
        /// Each condition is built once here; the lambdas capture this instance and the providers,
        /// so later checks see live response and counter state.
        /// </summary>
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isScatterCondition = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinModeCondition = new IsFreeSpins<SpinResponse>();
            var isFreeSpinStart = new IsFreeSpinsStart<SpinResponse>();
            var isFreeSpinEnd = new IsFreeSpinsEnd<SpinResponse>();
            var isReSpinModeCondition = new IsReSpins<SpinResponse>();
            var isRegularSpinCondition = new IsRegularSpin<SpinResponse>(isFreeSpinModeCondition, isReSpinModeCondition);
            // The integer picks the respin mode id to match; the grid and non-grid variants are
            // paired later with Or.
            var isRegularRsModeCondition = new IsReSpinModeId<SpinResponse>(0);
            var isDoubleRsModeCondition = new IsReSpinModeId<SpinResponse>(2);
            var isSingleRsGridModeCondition = new IsReSpinModeId<SpinResponse>(1);
            var isDoubleRsGridModeCondition = new IsReSpinModeId<SpinResponse>(3);
            var isReSpinEnd = new IsReSpinsEnd<SpinResponse>();
            // Separate instances are used to build the "any respin" composite, apart from those
            // used in other combinations.
            var isReSpinModeCondition2 = new IsReSpins<SpinResponse>();
            var isReSpinEnd2 = new IsReSpinsEnd<SpinResponse>();
            // Ignores both arguments: it is true only before any spin response arrives and while
            // the restored start-game spin still has respins pending, so a resumed session counts
            // as being in respins.
            var isAddRsStart = new ResponseFuncCondition<SpinResponse>((p, c) => _responseProvider.Current == null && _startGameResponseProvider.Response.SpinResponse.ReSpinCount > 0);
            var isReSpinStart = new IsReSpinsStart<SpinResponse>();

            // "Any respin" means in respins, on the ending respin, or resuming with pending
            // respins.
            var isAnyRsCondition = isReSpinModeCondition2.Or(isReSpinEnd2).Or(isAddRsStart).ToResponseCondition();
            var isAnyRsWithoutStartCondition = isAnyRsCondition.And(isRegularRsModeCondition).ToResponseCondition();
            var isDoubleRsWithoutStartCondition = isAnyRsCondition.And(isDoubleRsModeCondition).ToResponseCondition();

            // Mode ids 0 or 1 feed IsSingleRsGridMode and 2 or 3 feed IsDoubleRsGridMode, each
            // bound to the response provider.
            var isShortRsCondition = isRegularRsModeCondition.Or(isSingleRsGridModeCondition).ToWrappedShortCondition(_responseProvider);
            var isShortDoubleRsCondition = isDoubleRsModeCondition.Or(isDoubleRsGridModeCondition).ToWrappedShortCondition(_responseProvider);

            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpinCondition.ToResponseCondition());
            conditionProvider.RegisterCondition("IsScatter", isScatterCondition);
            conditionProvider.RegisterCondition("IsFreeSpinMode", isFreeSpinModeCondition);
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpinModeCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinStart.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinEnd.WrapWithProvider(_responseProvider));
            // Requires free spins in the first lambda argument and exactly zero in the second; if
            // the second is null, p?.FreeSpins.Count is null, so the comparison is false.
            conditionProvider.RegisterCondition("IsFreeSpinsStart",
                new ResponseFuncCondition<SpinResponse>((c, p) => c.FreeSpins.Count > 0 && p?.FreeSpins.Count == 0).WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsRegularRsMode", isAnyRsWithoutStartCondition);
            conditionProvider.RegisterCondition("IsDoubleRsMode", isDoubleRsWithoutStartCondition);
            conditionProvider.RegisterCondition("IsSingleRsGridMode", isShortRsCondition);
            conditionProvider.RegisterCondition("IsDoubleRsGridMode", isShortDoubleRsCondition);
            conditionProvider.RegisterCondition("IsReSpinsStart", isReSpinStart.ToWrappedShortCondition(_responseProvider));
            conditionProvider.RegisterCondition("IsAnyRsWithoutStart", isAnyRsCondition.ToWrappedShortCondition(_responseProvider));

            // A grid counts as finished when its counter's ReSpinCount is zero; the previous and
            // current variants compare the state before and after the latest spin.
            var isPrevLeftSlotFinished = new FuncCondition(() => _rsCounterProvider.GetPrevCounterByTag("GRID_0").ReSpinCount == 0);
            var isPrevRightSlotFinished = new FuncCondition(() => _rsCounterProvider.GetPrevCounterByTag("GRID_1").ReSpinCount == 0);
            var isCurrentLeftSlotFinished = new FuncCondition(() => _rsCounterProvider.GetCounterByTag("GRID_0").ReSpinCount == 0);
            var isCurrentRightSlotFinished = new FuncCondition(() => _rsCounterProvider.GetCounterByTag("GRID_1").ReSpinCount == 0);
            // Evaluates (!prevFinished && currentFinished) || !currentFinished. Counts 2 then 0
            // give true, 0 then 0 give false, and any nonzero current count gives true, so it
            // holds while the grid runs and on the spin it first finishes.
            FuncCondition isCurrentLeftSlotFinished2 = new FuncCondition(() => isPrevLeftSlotFinished.GetInverted().And(isCurrentLeftSlotFinished).Or(isCurrentLeftSlotFinished.GetInverted()).IsSatisfied());
            FuncCondition isCurrentRightSlotFinished2 = new FuncCondition(() => isPrevRightSlotFinished.GetInverted().And(isCurrentRightSlotFinished).Or(isCurrentRightSlotFinished.GetInverted()).IsSatisfied());
            // Takes an engine index and a reel index; the line condition takes only an engine
            // index.
            var isIconExistsOnVisibleGridDoubleRsHandCondition = new FuncCondition<int, int>(IsIconExistsOnPositionForDoubleRs);
            var isLineFullDoubleRsHandCondition = new FuncCondition<int>(IsLineFullForDoubleRs);

            conditionProvider.RegisterCondition("IsCurrentLeftSlotFinished", isCurrentLeftSlotFinished);
            conditionProvider.RegisterCondition("IsCurrentRightSlotFinished", isCurrentRightSlotFinished);
            conditionProvider.RegisterCondition("IsNotFinishedWithFirstFinishedSpinLeftSlot", isCurrentLeftSlotFinished2);
            conditionProvider.RegisterCondition("IsNotFinishedWithFirstFinishedSpinRightSlot", isCurrentRightSlotFinished2);
            conditionProvider.RegisterCondition("IsIconExistsOnPositionDoubleRs", isIconExistsOnVisibleGridDoubleRsHandCondition);
            conditionProvider.RegisterCondition("IsLineFullForDoubleRs", isLineFullDoubleRsHandCondition);

            // Shows the button outside both free spins and respins, or on the ending spin of
            // either, checked against the wrapped response.
            conditionProvider.RegisterCondition("ShouldShowFastSpinButton",
                                                  isFreeSpinModeCondition.GetInverted()
                                                .And(isReSpinModeCondition.GetInverted())
                                                .Or(isFreeSpinEnd)
                                                .Or(isReSpinEnd)
                                                .ToWrappedShortCondition(_responseProvider));

            var isIconExistsOnVisibleGridRegularRsHandCondition = new FuncCondition<int, int>(IsIconExistsOnPositionForSingleRs);
            var isLineFullRegularRsHandCondition = new FuncCondition<int>(IsLineFullForRegularRs);

            conditionProvider.RegisterCondition("IsIconExistsOnPositionSingleRs", isIconExistsOnVisibleGridRegularRsHandCondition);
            conditionProvider.RegisterCondition("IsLineFullForSingleRs", isLineFullRegularRsHandCondition);
        }

        /// <summary>
        /// Looks up the single-mode controller for this engine and checks column reelIndex on that
        /// engine's configured row.
        /// </summary>
        private bool IsIconExistsOnPositionForSingleRs(int engineIndex, int reelIndex)
        {
            return _compositeReelSingleController.GetController(engineIndex).IsExists(GetPosition(reelIndex, engineIndex));
        }

        private Point GetPosition(int reelIndex, int engineIndex)
        {
            // The row comes from the switcher config, so every reel of an engine is checked on the
            // same line.
            return new Point(reelIndex, _switcherConfig.LineIndexByEngineIndex[engineIndex]);
        }

        private bool IsLineFullForRegularRs(int engineIndex)
        {
            // A line is full when every reel from 0 to the engine's ReelCount minus 1 holds a
            // sticky icon on its row. With ReelCount 5, columns 0 to 4 are checked. With ReelCount
            // 0, All returns true.
            return Enumerable.Range(0, _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                             .All(i => _compositeReelSingleController.GetController(engineIndex).IsExists(GetPosition(i, engineIndex)));
        }

        /// <summary>
        /// Same check as the single-mode version, but against the double-mode controller, with
        /// columns offset for higher engines.
        /// </summary>
        private bool IsIconExistsOnPositionForDoubleRs(int engineIndex, int reelIndex)
        {
            return _compositeReelDoubleController.GetController(engineIndex).IsExists(GetPositionForDouble(reelIndex, engineIndex));
        }

        private bool IsLineFullForDoubleRs(int engineIndex)
        {
            // Iterates the engine's own ReelCount, while GetPositionForDouble offsets columns by
            // the params config ReelCount.
            return Enumerable.Range(0, _multiReelEngine.ReelEngines[engineIndex].InternalConfig.ReelCount)
                             .All(i => _compositeReelDoubleController.GetController(engineIndex).IsExists(GetPositionForDouble(i, engineIndex)));
        }

        private Point GetPositionForDouble(int reelIndex, int engineIndex)
        {
            // Engines above 9 are shifted right by the params ReelCount. With ReelCount 5, engine
            // 10 at reel 2 maps to column 7, while engine 9 at reel 2 stays at column 2.
            return engineIndex > 9 ? new Point(reelIndex + _paramsConfig.ReelCount, _switcherConfig.LineIndexByEngineIndex[engineIndex]) :
                                     new Point(reelIndex, _switcherConfig.LineIndexByEngineIndex[engineIndex]);
        }
    }
}
