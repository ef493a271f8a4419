/*
 * Action that plays a stop sound for each reel that changes direction while the reels stop, unless
 * a sticky or feature icon occupies that reel in this engine's row. It subscribes to the engine
 * when the action runs and removes both handlers when the slots stop, so each run covers one spin.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Anticipation;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using System;
using TelmeRia.Shared;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Sound.Action
{
    [UsedImplicitly]
    public class Slot290ReelStopSoundAction : BaseAction
    {
        private readonly Slot290StickyIconsHolder _stickyIconsHolder;
        private readonly Slot290FeatureIconHolder _featureIconHolder;
        private readonly int _engineIndex;
        private readonly IReelEngine _engine;
        private readonly SoundPlayerNode _sounds;

        /// <summary>
        /// engineIndex is turned into row engineIndex - 1 for the holder lookups.
        /// </summary>
        internal Slot290ReelStopSoundAction(Slot290StickyIconsHolder stickyIconsHolder, Slot290FeatureIconHolder featureIconHolder, int engineIndex, IReelEngine engine, SoundPlayerNode sound)
        {
            _stickyIconsHolder = stickyIconsHolder;
            _engine = engine;
            _sounds = sound;
            _featureIconHolder = featureIconHolder;
            _engineIndex = engineIndex;
        }

        protected override AbstractIntervalAction Build()
        {
            Action<int> onReelStop = reel =>
            {
                // A null sound makes every reel stop silent instead of failing.
                if (_sounds == null)
                    return;
                // For example, engineIndex 2 and reel 3 check point (3, 1) in both holders, and
                // the sound plays only when neither holder has it.
                if (!_stickyIconsHolder.IsExist(new Point(reel, _engineIndex - 1)) && !_featureIconHolder.IsExist(new Point(reel, _engineIndex - 1)))
                    _sounds.PlaySound();
            };
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            System.Action onSlotStop = null;
            onSlotStop = () =>
            {
                _engine.ReelDirectionChange -= onReelStop;
                _engine.SlotsStoped -= onSlotStop;
            };

            // Subscription happens when the interval action runs, not when Build is called.
            return new FuncIntervalAction(() =>
            {
                _engine.ReelDirectionChange += onReelStop;
                _engine.SlotsStoped += onSlotStop;
            }, true);
        }
    }
}
