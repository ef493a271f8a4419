/*
 * Builds and runs the scatter win presentation on the first reel engine. It starts the sounds tied
 * to the winning icon tags, plays the animation of each animated winning icon, waits for the
 * longest one, stops those animations, then stops the same sounds. Winning icons come from
 * Slot356ScatterIconsProvider, which reads the current spin response. Sounds come from
 * Slot356ScatterSoundNodeProvider, which must have been filled beforehand or no sound plays. The
 * whole presentation is one action started through the frame pulse.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.WinAnimation
{
    public class Slot356ScatWinAnimationController
    {
        /// <summary>
        /// Every icon lookup and animation call uses this engine index in the multi-reel engine.
        /// </summary>
        private const int BgReelEngineIndex = 0;

        private readonly IFramePulse _framePulse;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot356ScatterSoundNodeProvider _soundNodeProvider;
        private readonly Slot356ScatterIconsProvider _iconsProvider;
        private readonly Slot356IconsConfig _iconsConfig;

        public Slot356ScatWinAnimationController(IFramePulse framePulse,
            IMultiReelEngine multiReelEngine,
            Slot356ScatterSoundNodeProvider soundNodeProvider,
            Slot356ScatterIconsProvider iconsProvider,
            Slot356IconsConfig iconsConfig)
        {
            _framePulse = framePulse;
            _multiReelEngine = multiReelEngine;
            _soundNodeProvider = soundNodeProvider;
            _iconsProvider = iconsProvider;
            _iconsConfig = iconsConfig;
        }

        /// <summary>
        /// The returned task completes when the sound start, icon animation and sound stop sequence
        /// has run on the frame pulse.
        /// </summary>
        public Task PlayWinAnimation(CancellationToken token)
        {
            var actions = new List<AbstractIntervalAction>();

            var soundPlayerNodes = GetSoundPlayerNodes();

            // Each selected sound node gets a play action, and the same node list is used for the
            // stop actions below, so every sound started here is stopped after the icon animation.
            var playSoundParallelAction = new SequenceInterval(soundPlayerNodes.Select(n => new PlaySoundAction(n)).ToList());
            actions.Add(playSoundParallelAction);

            var iconsAnimtaion = GetIconsAnimation();
            actions.Add(iconsAnimtaion);

            var stopSoundParallelAction = new SequenceInterval(soundPlayerNodes.Select(n => new StopSoundAction(n)).ToList());
            actions.Add(stopSoundParallelAction);

            var action = new SequenceInterval(actions);

            return _framePulse.StartActionAsync(action, token).WithCancellation(token);
        }

        /// <summary>
        /// Queues a start action for each animated winning icon, then an empty wait, then all stop
        /// actions, as one SeriesAction; icons that are not animated are skipped.
        /// </summary>
        protected virtual AbstractIntervalAction GetIconsAnimation()
        {
            var actions = new List<AbstractIntervalAction>();
            var stopActions = new List<AbstractIntervalAction>();

            // Holds the largest DurationInMilliseconds among animated icons, so icons of 800, 1200
            // and 500 give 1200; with no animated icons the wait is 0. Each duration is read
            // before TimeScale is changed below.
            float maxDuration = 0f;

            var engine = _multiReelEngine.ReelEngines[BgReelEngineIndex];

            var icons = _iconsProvider.GetIcons();
            foreach (var icon in icons)
            {
                if (icon.IsAnimated)
                {
                    var iconAnimation = engine.IconModel.Icon(icon.DrawableIndex).GetAnimation("anim");

                    if (iconAnimation.DurationInMilliseconds > maxDuration)
                        maxDuration = iconAnimation.DurationInMilliseconds;

                    // Sets the time scale on the animation fetched from the engine's icon model
                    // for this drawable index.
                    iconAnimation.TimeScale = 0.1f;

                    actions.Add(StartAnimationOnIcon(icon.Reel, icon.Line, "anim"));
                    stopActions.Add(StopAnimationOnIcon(icon.Reel, icon.Line, "anim"));
                }
            }

            actions.Add(new EmptyIntervalAction(maxDuration));
            actions.AddRange(stopActions);

            return new SeriesAction(actions);
        }

        /// <summary>
        /// The returned action looks up the stopped entity at the reel and line when it runs, not
        /// when it is built; the stop action below does the same.
        /// </summary>
        protected virtual AbstractIntervalAction StartAnimationOnIcon(int reelIndex, int lineIndex, string animation)
        {
            return new FuncIntervalAction(() =>
            {
                Entity icon = _multiReelEngine.ReelEngines[BgReelEngineIndex].GetStopedEntity(reelIndex, lineIndex);
                _multiReelEngine.ReelEngines[BgReelEngineIndex].StartAnimation(icon, animation);
            });
        }

        protected virtual AbstractIntervalAction StopAnimationOnIcon(int reelIndex, int lineIndex, string animation)
        {
            return new FuncIntervalAction(() =>
            {
                Entity icon = _multiReelEngine.ReelEngines[BgReelEngineIndex].GetStopedEntity(reelIndex, lineIndex);
                _multiReelEngine.ReelEngines[BgReelEngineIndex].StopAnimation(icon, animation);
            });
        }


        /// <summary>
        /// Collects one sound node per icon tag whose configured ids include the drawable index of
        /// any winning icon.
        /// </summary>
        private IList<SoundPlayerNode> GetSoundPlayerNodes()
        {
            var sounds = new List<SoundPlayerNode>();

            var drawIndexes = _iconsProvider.GetIcons().Select(i => i.DrawableIndex).ToList();
            var drawIndexesForWinSounds = _iconsConfig.IconsIdsByTag;

            foreach (var pair in drawIndexesForWinSounds)
            {
                // For example, winning drawable indexes 5 and 9 and a tag listing 9 and 12 share
                // 9, so that tag's sound is chosen.
                bool isWin = !drawIndexes.Intersect(pair.Value).IsNullOrEmpty();
                if (isWin)
                {
                    // A tag with no registered node leaves soundPlayerNode null and is skipped.
                    _soundNodeProvider.TryGetSoundPlayerNode(pair.Key, out var soundPlayerNode);
                    if (soundPlayerNode != null)
                    {
                        sounds.Add(soundPlayerNode);
                    }
                }
            }

            return sounds;
        }
    }
}
