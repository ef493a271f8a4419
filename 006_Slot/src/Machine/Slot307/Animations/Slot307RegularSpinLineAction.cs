/*
 * Builds the regular-spin win animation from two groups of icons: those on win lines, and matches
 * for the fixed icon ids 13 to 21 on the view reels, limited by the feature bet id. Each icon is
 * collected once, all of them start together, the sequence holds for the longest of their
 * animations, and then all of them stop. GetAnimationData gathers the icon list,
 * AllLineBlinkAction turns it into actions, and Build places that sequence between playing and
 * stopping the win sound.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot307.Animations
{
    public class Slot307RegularSpinLineAction : RegularSpinLineAction
    {
        private readonly int _featureBetId;
        /// <summary>
        /// This is recomputed on every access, because ViewReels.Find runs again each time. Build
        /// and GetAnimationData therefore each do their own search.
        /// </summary>
        private IList<IconIndex> JackpotIcons => ViewReels.Find(new List<int>()
        {
            13,
            14,
            15,
            16,
            17,
            18,
            19,
            20,
            21
        });

        public Slot307RegularSpinLineAction(IReelEngine engine,
                                          int featureBetId,
                                          List<List<int>> viewReels,
                                          IEnumerable<Line> winLines,
                                          ILineModel lineModel,
                                          IReelsLinesObject lineRenderer,
                                          ISpinConfig config,
                                          string animation,
                                          List<int> wildIndexes,
                                          List<int> bonusIndexes,
                                          List<int> scatterIndexes,
                                          SoundPlayerNode sound) :
            base(engine,
                 viewReels,
                 winLines,
                 lineModel,
                 lineRenderer,
                 config,
                 animation,
                 wildIndexes,
                 bonusIndexes,
                 scatterIndexes,
                 sound)
        {
            // Used only in GetAnimationData, where jackpot icons on reels with a higher index than
            // this value are left out.
            _featureBetId = featureBetId;
        }

        protected override AbstractIntervalAction Build()
        {
            // With no win lines and no matching icon ids there is nothing to animate. A
            // zero-length empty action is returned instead of the sound-and-blink sequence.
            if (WinLines.Length == 0 && JackpotIcons.Count == 0)
                return new EmptyIntervalAction(0);
            var lineBlink = AllLineBlinkAction(true);
            // The win sound starts before the blink and stops after it, so its play time follows
            // the pause length worked out in AllLineBlinkAction.
            List<AbstractIntervalAction> list = new List<AbstractIntervalAction>()
            {
                new PlaySoundAction(WinSound),
                lineBlink,
                new StopSoundAction(WinSound)
            };
            return new SeriesAction(new SkippableSeriesAction(list));
        }

        protected override AbstractIntervalAction AllLineBlinkAction(bool isRepeating = true)
        {
            var winAnimationActions = new List<AbstractIntervalAction>();
            var stopAnimationActions = new List<AbstractIntervalAction>();
            var roundTimeInMilliseconds = 0f;
            var iconsIndexes = GetAnimationData();
            for (var i = 0; i < iconsIndexes.IconsBatch.Count; i++)
            {
                var iconItem = iconsIndexes.IconsBatch[i];
                if (!iconItem.IsAnimated)
                    continue;
                AbstractNode startNode = Engine.IconModel.Icon(iconItem.DrawableIndex, true);
                // The pause is the longest animation among the animated icons; for durations of
                // 800 and 1200 ms it is 1200. A missing node or animation counts as 0.
                roundTimeInMilliseconds = System.Math.Max(roundTimeInMilliseconds, startNode?.GetAnimation()?.DurationInMilliseconds ?? 0f);
                winAnimationActions.Add(StartAnimationOnIcon(iconItem.Reel, iconItem.Line));
                stopAnimationActions.Add(StopAnimationOnIcon(iconItem.Reel, iconItem.Line));
            }

            // All start actions come first, then a single pause, then all stop actions, so every
            // icon starts and stops together.
            winAnimationActions.Add(new EmptyIntervalAction(roundTimeInMilliseconds));
            winAnimationActions.AddRange(stopAnimationActions);
            return new SequenceInterval(winAnimationActions);
        }

        private AnimationLinesDataItem GetAnimationData()
        {
            var animationLinesDataItem = new AnimationLinesDataItem();
            var reelCount = Engine.ReelConfig.ReelCount;
            var lineCount = Engine.ReelConfig.LineCount;
            // One flag per cell marks icons already queued. An icon shared by several win lines,
            // or also matched as a jackpot icon, is therefore animated once. Icon indexes must be
            // below reelCount * lineCount.
            var result = new bool[reelCount * lineCount];
            foreach (Line winLine in WinLines)
            {
                int[] iconsIndexes = winLine.IconsIndexes.ToArray();
                for (int index = 0; index < iconsIndexes.Length; ++index)
                {
                    int iconIndex = iconsIndexes[index];
                    if (result[iconIndex])
                        continue;
                    animationLinesDataItem.IconsBatch.Add(GetIconInfo(iconIndex));
                    result[iconIndex] = true;
                }
            }

            var jackpotIcons = JackpotIcons;
            foreach (var jackpotIcon in jackpotIcons)
            {
                // Jackpot icons whose reel index is above _featureBetId are skipped; with
                // _featureBetId 2, icons on reels 0 to 2 are kept.
                if (jackpotIcon.Reel > _featureBetId)
                    continue;
                var winCount = ViewReels.GetIconPosition(jackpotIcon);
                if (result[winCount])
                    continue;
                animationLinesDataItem.IconsBatch.Add(jackpotIcon);
                result[winCount] = true;
            }

            return animationLinesDataItem;
        }
    }
}
