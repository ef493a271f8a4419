/*
 * Builds the action that starts a re-spin on every reel engine, and works out which reels of one
 * engine should spin given the icons currently held sticky. The constructor stores its
 * dependencies and looks up the "IsFirstReSpin" condition by name once. GetAction hands
 * GetSingleEngineAction to the engine collection as the per-engine action factory, with a delay of
 * 100. GetStartingReels places an engine's local reels in a shared column space and uses the
 * engine's position among the re-spin mode engines as the line. It then keeps only the reels whose
 * point the sticky icon controller does not hold.
 */
#region

using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky;
using TelmeRia.Slot.Slot.Slot354.Features.ScatterIdle;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using Monosyne;
using Monosyne.Actions.Interval;

#endregion

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.ActionProviders
{
    public partial class Slot354ReSpinSlotStartActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _gameConfig;
        private readonly Slot354SlotSwitcherConfig _switcherConfig;
        private readonly IResponseProvider<Slot354MaasSpinModel> _spinResponseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Slot354ParamsConfig _slotConfig;
        private readonly IStickyIconController _stickyIconController;
        private readonly ICondition _isFirstReSpin;
        private readonly Slot354ScatterIdleAnimController _scatterIdleAnim;
        private readonly Slot354ReSpinCounterController _reSpinCounterController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot354ReSpinSlotStartActionProvider(IMultiReelEngine multiReelEngine,
                                                     IMultiGameConfig gameConfig,
                                                     Slot354SlotSwitcherConfig switcherConfig,
                                                     ISlot354StickyIconProvider stickyIconsProvider,
                                                     IResponseProvider<Slot354MaasSpinModel> spinResponseProvider,
                                                     IReelSoundModel soundModel,
                                                     IMultiEngineReelsLinesObject linesObject,
                                                     IConditionProvider conditionProvider,
                                                     Slot354ParamsConfig slotConfig,
                                                     Slot354ScatterIdleAnimController scatterIdleAnim,
                                                     IStickyIconController stickyIconController,
                                                     Slot354ReSpinCounterController reSpinCounterController,
                                                     IResponseProvider<SpinResponse> responseProvider)
        {
            this._multiReelEngine = multiReelEngine;
            this._gameConfig = gameConfig;
            this._switcherConfig = switcherConfig;
            this._spinResponseProvider = spinResponseProvider;
            this._soundModel = soundModel;
            this._linesObject = linesObject;
            this._slotConfig = slotConfig;
            this._scatterIdleAnim = scatterIdleAnim;
            this._stickyIconController = stickyIconController;
            this._reSpinCounterController = reSpinCounterController;
            this._responseProvider = responseProvider;
            // The condition is resolved once, at construction, so the condition provider must
            // already supply one named "IsFirstReSpin".
            this._isFirstReSpin = conditionProvider.GetCondition<ICondition>("IsFirstReSpin");
        }

        public AbstractIntervalAction GetAction()
        {
            // GetSingleEngineAction builds one engine's action, and the helper combines the
            // actions for all engines using the 100 delay.
            return this._multiReelEngine.ReelEngines.CreateAllEnginesParallelActionWithDelay(
                this.GetSingleEngineAction, 100
                );
        }

        /// <summary>
        /// Returns engine-local reel indexes from 0 to ReelCount - 1, in ascending order, for the
        /// reels that are not held by a sticky icon.
        /// </summary>
        private int[] GetStartingReels(int engineIndex)
        {
            var reelIndexes = new List<int>();
            var engine = this._multiReelEngine.ReelEngines[engineIndex];
            // The engines of the re-spin mode, in config order, and an engine's position in this
            // list decides which line it checks.
            var engines = this._switcherConfig.GetModeEngineIndexes(this._switcherConfig.ReSpinSlotMode)
                .Select(e => this._multiReelEngine.ReelEngines[e]).ToList();
            for (int j = 0; j < engine.ReelConfig.ReelCount; j++)
            {
                // Engines listed as right-side engines are shifted past the left ones. With
                // ReelCount 5, local reel 2 becomes column 7 on a right engine and stays 2
                // otherwise.
                int reel = this._switcherConfig.ReSpinRightEngineIndexes.Contains(engineIndex) ? j + engine.ReelConfig.ReelCount : j;
                if (!this.IsStickied(reel, engines.IndexOf(engine) % this._slotConfig.LineCount))
                {
                    // Adds the local index j, not the shifted column, so the caller gets indexes
                    // that fit this engine alone.
                    reelIndexes.Add(j);
                }
            }

            return reelIndexes.ToArray();
        }

        private bool IsStickied(int reel, int line)
        {
            // A sticky icon counts as present only if the controller holds one at exactly this
            // (column, line) point.
            return this._stickyIconController.IsExists(new Point(reel, line));
        }
    }
}
