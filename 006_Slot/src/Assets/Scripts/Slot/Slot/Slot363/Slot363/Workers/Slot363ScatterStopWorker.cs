/*
 * Stops the reels after a spin and then presents any jackpot win. Before stopping, it passes the
 * current and previous responses to the landing animators, adjusts the multi-engine response
 * holder and shows the multiplier badge. The stop action for all engines then runs through the
 * frame pulse and is awaited. When the previous response was in the rainbow bonus mode, it builds
 * a staged sequence on the rainbow engine instead: the second and third reels are restarted, the
 * last one spins at double speed, and the sequence adds an anticipation sound and a win-line
 * flash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Actions.ActionBuilders;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.Animations;
using TelmeRia.Slot.Slot.Slot286.FreeSpins;
using TelmeRia.Slot.Slot.Slot286.Popups.Jackpot;
using TelmeRia.Slot.Slot.Slot363.Icons;
using TelmeRia.Slot.Slot.Slot363.Jackpot;
using TelmeRia.Slot.Slot.Slot363.WinLines;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot363.Workers
{
    public class Slot363ScatterStopWorker : IWorker
    {
        /// <summary>
        /// Reel indexes 0 to 2, addressed one by one in the rainbow bonus sequence.
        /// </summary>
        private const int FirstReelId = 0;
        private const int SecondReelId = 1;
        private const int LastReelId = 2;

        /// <summary>
        /// Delays passed to AddDelay after each rainbow reel stop and to the DelayAction before the
        /// last reel is stopped.
        /// </summary>
        private const int SpinDelay = 500;
        private const int LastReelSpinDelay = 3400;

        /// <summary>
        /// Jackpot type that gets the social jackpot sequence instead of popups.
        /// </summary>
        private const int SocialJpType = 4;

        private readonly IFramePulse _framePulse;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly Slot286MultiplierBadgeController _multiplierController;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot286ResponseHolderModifier _responseHolderModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly Slot286ReelConfig _reelConfig;
        private readonly Slot363Config _config;
        private readonly IGameConfig _gameConfig;
        private readonly IMultiEngineReelsLinesObject _linesObject;
        private readonly Lazy<ControlNode> _winLine;
        private readonly Slot286JackpotPopupManager _jackpotPopupManager;
        private readonly ISpinStopFooter _spinStopFooter;
        private readonly Slot363SocialJpController _socialJpController;
        private readonly Lazy<ControlNode> _anticipationSoundNode;

        public Slot363ScatterStopWorker(
            IFramePulse framePulse,
            IList<ILandingAnimator> landingAnimators,
            IResponseProvider<SpinResponse> responseProvider,
            IReelSoundModel soundModel,
            IMultiReelEngine multiReelEngine,
            IMultiEngineResponseHolder responseHolder,
            Slot286ResponseHolderModifier responseHolderModifier,
            Slot286MultiplierBadgeController multiplierController,
            Slot286ReelConfig reelConfig,
            Slot363Config config,
            IGameConfig gameConfig,
            IMultiEngineReelsLinesObject linesObject,
            ISlotSceneProvider slotSceneProvider,
            Slot286JackpotPopupManager jackpotPopupManager,
            ISpinStopFooter spinStopFooter,
            Slot363SocialJpController socialJpController)
        {
            _framePulse = framePulse;
            _landingAnimators = landingAnimators;
            _responseProvider = responseProvider;
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _responseHolderModifier = responseHolderModifier;
            _multiplierController = multiplierController;
            _reelConfig = reelConfig;
            _config = config;
            _gameConfig = gameConfig;
            _linesObject = linesObject;
            _jackpotPopupManager = jackpotPopupManager;
            _spinStopFooter = spinStopFooter;
            _socialJpController = socialJpController;
            // Both nodes are looked up by id on first use rather than at construction.
            _winLine = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>("line_indicator"));
            _anticipationSoundNode = new Lazy<ControlNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>("anticipationSpeedUp"));
        }        

        /// <summary>
        /// Called once per engine by CreateAllEnginesParallelAction. The branch depends only on the
        /// previous response's mode, not on engineIndex. In the rainbow case the action is built on
        /// the engine at RainbowBonusModeId and reads that engine's SubViewReels.
        /// </summary>
        private AbstractIntervalAction GetEngineStopAction(int engineIndex)
        {
            if (_responseProvider.Previous.freeSpinModeId == _config.RainbowBonusModeId)
            {
                // Steps in the order added: footer to busy, stop reel 0, restart and stop reel 1,
                // start the anticipation sound, restart reel 2, wait LastReelSpinDelay, stop reel
                // 2, wait for the slot, stop the anticipation sound, flash the win line and set
                // the footer back to idle.
                return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[_config.RainbowBonusModeId], _soundModel, BuildType.Parallel)
                    .AddReelStopSound()
                    .AddCustom(new FuncIntervalAction(() => _spinStopFooter.ToBusyStop()))
                    .AddSingleReelStopAction(FirstReelId, (rb, index) => rb
                        .AddReelStop(_responseHolder.SubViewReels[_config.RainbowBonusModeId][FirstReelId])
                        .AddDelay(SpinDelay).AddWaitReelStop())
                    .AddCustom(GetStartReel(SecondReelId))
                    .AddReelStopSound()
                    .AddSingleReelStopAction(SecondReelId, (rb, index) => rb
                        .AddReelStop(_responseHolder.SubViewReels[_config.RainbowBonusModeId][SecondReelId])
                        .AddDelay(SpinDelay).AddWaitReelStop())
                    .AddCustom(new PlaySoundAction(_anticipationSoundNode.Value.GetSound()))
                    .AddCustom(GetStartReel(LastReelId))
                    .AddReelStopSound()
                    .AddCustom(new DelayAction(LastReelSpinDelay))
                    .AddSingleReelStopAction(LastReelId, (rb, index) => rb
                        .AddReelStop(_responseHolder.SubViewReels[_config.RainbowBonusModeId][LastReelId])
                        .AddDelay(SpinDelay).AddWaitReelStop())
                    .AddReelStopSound()
                    .AddWaitSlotStop()
                    .AddCustom(new StopSoundAction(_anticipationSoundNode.Value.GetSound()))
                    .AddCustom(GetWinlineAnimation())
                    .AddCustom(new FuncIntervalAction(() => _spinStopFooter.ToIdleSpin()))
                    .Build();
            }

            // Regular stop: each reel gets a landing animation, its target symbols from the
            // modified response holder and FreeSpinDelay, with reels added in parallel. The action
            // then waits for the whole slot to stop.
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel,
                    BuildType.Parallel)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb
                    .AddLandingAnimation(_landingAnimators, engineIndex, 0)
                    .AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                    .AddDelay(_reelConfig.FreeSpinDelay), BuildType.Parallel)
                .AddWaitSlotStop()
                .Build();
        }

        /// <summary>
        /// Posts "show" and then "default" to the line_indicator node, each waited on in sequence,
        /// leaving the node in its default state.
        /// </summary>
        private AbstractIntervalAction GetWinlineAnimation()
        {
            return new SequenceInterval(
                _winLine.Value.PostStateMachineEventAndWait("show", 0f),
                _winLine.Value.PostStateMachineEventAndWait("default", 0f));
        }

        /// <summary>
        /// Restarts one reel of the rainbow engine with the regular spin acceleration duration. The
        /// last reel gets twice RainbowBonusSpinSpeed, so a speed of 10 becomes 20 for reel 2 and
        /// stays 10 for reel 1. The action ends once the reel has accelerated.
        /// </summary>
        private AbstractIntervalAction GetStartReel(int reel)
        {
            return new SlotStartActionBuilder(_multiReelEngine.ReelEngines[_config.RainbowBonusModeId],
                    _soundModel, _linesObject.MultiLinesRenderObjects[_config.RainbowBonusModeId],
                    _gameConfig.RegularSpinConfig, BuildType.Sequence)
                .AddSingleReelStart(reel, (b, reelIndex) =>
                    b.AddStartSpin(_gameConfig.RegularSpinConfig.AccelerationDuration,
                        reel == LastReelId ? _config.RainbowBonusSpinSpeed * 2 : _config.RainbowBonusSpinSpeed, 1)
                        .AddWaitReelAccelerated())
                .Build();
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            BaseLandingAnimator.ProcessResponse(_responseProvider.Current, _responseProvider.Previous, _landingAnimators);
            // Must come before the stop actions are built, because they read SubViewReels from
            // this holder.
            _responseHolderModifier.Modify(_responseHolder);
            _multiplierController.ShowBadge();

            var action = MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetEngineStopAction);
            await _framePulse.StartActionSafeAsync(action, token);

            // Runs only after the awaited stop action completes, so jackpot presentation starts
            // once the reels are at rest.
            await PlayJackpotAnimations(token);
        }

        private async Task PlayJackpotAnimations(CancellationToken token)
        {
            var dictionary = GetJackpotWinData();

            // GetJackpotWinData adds at most one entry, so First is that entry and the loop below
            // shows at most one popup.
            if (dictionary.Any())
            {
                var jpType = dictionary.First().Key;

                // Type 4 plays the social sequence and returns, skipping the popup.
                if (jpType == SocialJpType)
                {
                    await _socialJpController.PlaySocialJpWinSequence(jpType, token);
                    return;
                }

                foreach (var jackpot in dictionary)
                {
                    await _jackpotPopupManager.ShowPopupAsync(jackpot.Key, token).WithCancellation(token);
                }
            }
        }

        private Dictionary<int, int> GetJackpotWinData()
        {
            var data = new Dictionary<int, int>();
            // Reads one symbol id from the current view reels, using the two parts of
            // JackpotIconLocation as the first and second index.
            var combination = _responseProvider.Current.ViewReels[_config.JackpotIconLocation.Key][_config.JackpotIconLocation.Value];
            // A symbol outside RainbowJackpotIds means no jackpot and returns the empty
            // dictionary.
            if (!_config.RainbowJackpotIds.Contains(combination))
            {
                // no jp win
                return data;
            }

            // The key is the jackpot type taken from RainbowJackpotMapping and the value is the
            // symbol id; PlayJackpotAnimations reads only the key.
            data.Add(_config.RainbowJackpotMapping[combination], combination);
            
            return data;
        }
    }
}
