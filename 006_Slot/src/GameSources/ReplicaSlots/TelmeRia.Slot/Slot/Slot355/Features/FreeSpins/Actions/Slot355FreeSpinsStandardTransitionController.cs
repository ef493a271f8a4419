/*
 * Plays the standard free-spin trigger transition. It collects the scatter icon positions from the
 * current spin's win lines and animates them on one reel engine while a win sound plays and the
 * background switches. The whole sequence runs as one action on the frame pulse, bracketed by
 * enabling and disabling the animation engine. On cancellation the animation engine is still
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot355.Features.Background;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot355.Features.FreeSpins
{
    public class Slot355FreeSpinsStandardTransitionController
    {
        private const string WinSoundId = "icon_fs_sound";
        /// <summary>
        /// Passed to the DelayAction that runs in the parallel group alongside the sound,
        /// background and icon animations.
        /// </summary>
        private const int AnimationDuration = 3000;

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot355BackgroundController _backgroundController;
        private readonly IAnimMultiReelEngine _animMultiReelEngine;
        private readonly IFramePulse _framePulse;
        private readonly ISlot355ParamsConfig _paramsConfig;
        /// <summary>
        /// Lazy defers the sound node lookup in the scene until the first transition reads Value.
        /// The node found then is reused by both the play and stop actions and by every later
        /// transition.
        /// </summary>
        private readonly Lazy<SoundPlayerNode> _winSound;

        public Slot355FreeSpinsStandardTransitionController(IMultiReelEngine multiReelEngine,
            IResponseProvider<SpinResponse> responseProvider, IAnimMultiReelEngine animMultiReelEngine,
            IFramePulse framePulse, ISlot355ParamsConfig paramsConfig, 
            Slot355BackgroundController backgroundController, ISlotSceneProvider slotSceneProvider)
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _animMultiReelEngine = animMultiReelEngine;
            _framePulse = framePulse;
            _paramsConfig = paramsConfig;
            _backgroundController = backgroundController;
            _winSound = new Lazy<SoundPlayerNode>(() => slotSceneProvider.SoundScene.FindById<ControlNode>(WinSoundId).GetSound());
        }

        public async Task GetTransitionAsync(CancellationToken token)
        {
            try
            {
                // Every scatter win line contributes its IconsIndexes, and each one is converted
                // through ViewReels.GetIndex. An index shared by two scatter lines appears twice.
                var icons = GetScatterPositions().Select(pos => _responseProvider.Current.ViewReels.GetIndex(pos)).ToList();
                var sequence = new SeriesAction(
                    _animMultiReelEngine.EnableAnimEngine,
                    new SeriesAction(
                        new ParallelInterval(
                            new PlaySoundAction(_winSound.Value),
                            new FuncIntervalAction(() => _backgroundController.ShowFreeSpinBackground(true)),
                            _multiReelEngine.ReelEngines[_paramsConfig.AnimEngineIndex].GetIconsAnimation(icons),
                            new DelayAction(AnimationDuration)
                        ),
                        new StopSoundAction(_winSound.Value)
                    ),
                    _animMultiReelEngine.DisableAnimEngine
                );

                await _framePulse.StartActionSafeAsync(sequence, token).WithCancellation(token);

            }
            catch (OperationCanceledException)
            {
                // CancellationToken.None keeps the already cancelled token from also stopping this
                // clean-up, so the animation engine is disabled after an interrupted transition.
                await _framePulse.StartActionSafeAsync(_animMultiReelEngine.DisableAnimEngine, CancellationToken.None);
            }
        }

        private IEnumerable<int> GetScatterPositions() => 
            _responseProvider.Current.WinLines.Where(i => i.IsScatter).SelectMany(i => i.IconsIndexes);
    }
}
