/*
 * Builds the start animation for fallen icons. The configured icon ids are located on the current
 * view reels, and their anim animation plays in parallel with a start sound. The action is built
 * at the moment of the call, so it reflects the response current at that time.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsStartAnimationProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IFallenIconsProvider _fallenIconsProvider;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IList<int> _iconIds;
        private readonly IStageHolder _stageHolder;

        private ControlNode _iconSound;

        private ControlNode IconSound => _iconSound ??
            _sceneProvider.SoundScene.FindById<ControlNode>("respin_start_sound");

        public Slot245FallenIconsStartAnimationProvider(
            IReelEngine reelEngine,
            IFallenIconsProvider fallenIconsProvider,
            ISlotSceneProvider sceneProvider,
            IList<int> iconIds,
            IStageHolder stageHolder)
        {
            _reelEngine = reelEngine;
            _fallenIconsProvider = fallenIconsProvider;
            _sceneProvider = sceneProvider;
            _iconIds = iconIds;
            _stageHolder = stageHolder;
        }

        public AbstractIntervalAction GetAnimation()
        {
            // When the current stage is already cancelled, an empty action of zero duration is
            // returned, so callers can still run it without any sound or icon animation.
            if (_stageHolder.CurrentStage.StageCancellationToken.IsCancellationRequested)
            {
                return new EmptyIntervalAction(0);
            }

            var icons = _fallenIconsProvider.GetIcons(_iconIds);
            var soundAction = IconSound.PostStateMachineEventAndWait("play");
            return new ParallelInterval
            (
                soundAction,
                _reelEngine.GetIconsAnimation(icons, "anim")
            );
        }
    }
}
