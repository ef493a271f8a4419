/*
 * Decides, reel by reel as the reels stop, whether to play landing animations for the configured
 * icons, and stops the "anticipation" animation on each icon whose landing ends. In free spins
 * every stopped reel is eligible. In the base game only engines listed in the icons config are
 * eligible, and only when the matches counted so far plus the positions still to come can reach
 * the minimum needed to win. The landing-ended handler is attached in Initialize and removed in
 * Unsubscribe, so the two calls must be paired. The landed-icon lists and the stopped-by-user flag
 * come from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Sound;
using Monosyne.VisualEffects;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;
using ReelsEngine;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Common.Infra;

namespace TelmeRia.Slot.Slot.Slot379.Features.Landing
{
    internal class Slot379LandingAnimator : ParametricLandingAnimator
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot379IconsConfig _iconsConfig;
        /// <summary>
        /// Kept here because OnReelStopped compares against it; the base class also receives the
        /// same value.
        /// </summary>
        private readonly int _minIconsToWin;

        public Slot379LandingAnimator(IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider,
                                      ISlot355ParamsConfig paramsConfig,
                                      Slot379IconsConfig iconsConfig,
                                      ISlotStateProvider slotStateProvider,
                                      ReelEngine reelEngine,
                                      int engineIndex,
                                      int gameSubTypeId,
                                      Func<List<List<int>>> viewReelsGetter,
                                      bool playLandingAfterStopPressed,
                                      int minIconsToWin,
                                      int[] maxIconsOnReel,
                                      params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter,
                                                                    playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _minIconsToWin = minIconsToWin;
            _iconsConfig = iconsConfig;
        }

        public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            base.Initialize(soundsScene, iconModel);
            OnLandingEnded += LandingEnded;
        }

        /// <summary>
        /// Runs each time an icon's landing ends. It looks up the force-stopped entity at that reel
        /// and line and stops its "anticipation" animation; engineIndex and iconId are not read.
        /// </summary>
        private void LandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            Entity entity = _reelEngine.GetForceStopedEntity(reelIndex, lineIndex);
            _reelEngine.StopAnimation(entity, "anticipation");
        }
        
        public override void Unsubscribe()
        {
            OnLandingEnded -= LandingEnded;
            base.Unsubscribe();
        }

        protected override void OnReelStopped(int reelIndex)
        {
            if (!_slotStateProvider.IsFreespins)
            {
                if (_iconsConfig.LandingAnimatedEngineIndexesBaseGame.Contains(_engineIndex))
                {
                    // Takes the third entry of each inner list of the current response's
                    // ViewReels, or 0 when an inner list is shorter, giving one value per outer
                    // entry.
                    var linesFromReel = _maasSpinResponseProvider.Current.ViewReels
                        .Select(line => line.ElementAtOrDefault(2)).ToArray();

                    // Maps the engine index to a position within ReelCount; for example, with
                    // ReelCount 5, engine 7 maps to position 2.
                    int currentEngineIndex = _engineIndex % _paramsConfig.ReelCount;

                    int countWildsInLines = 0;
                    // Counts entries equal to 1 only at positions before this one, so
                    // linesFromReel needs at least currentEngineIndex entries.
                    for (int i = 0; i < currentEngineIndex; i++)
                    {
                        if (linesFromReel[i] == 1)
                        {
                            countWildsInLines++;
                        }
                    }

                    // Adds the matches so far to every position from this one to the end, this one
                    // included. For example, with ReelCount 5, position 2 and one match before it,
                    // 1 + 5 - 2 = 4, so the animation plays when _minIconsToWin is 4 or less.
                    if (countWildsInLines + _paramsConfig.ReelCount - currentEngineIndex >= _minIconsToWin)
                    {
                        PlayLandingAnimation(reelIndex);
                    }
                }
            }
            else
            {
                // In free spins the count check is skipped entirely.
                PlayLandingAnimation(reelIndex);
            }
        }

        private void PlayLandingAnimation(int reelIndex)
        {
            // A stop pressed by the user suppresses the animation unless the animator was built to
            // play landings after a stop.
            if (!_playLandingAfterStopPressed && _isStoppedByUser)
            {
                return;
            }

            // Despite its name, IsAnyIconLanded returns true when the reel has no landed icons,
            // and that is the case that returns here.
            if (IsAnyIconLanded(reelIndex))
            {
                return;
            }

            List<IconIndex> landedIcons = _landedIcons[reelIndex];
            for (int i = 0; i < landedIcons.Count; i++)
            {
                // Positions with no force-stopped entity are skipped; the others get the whole
                // list and their index passed on.
                Entity entity = _reelEngine.GetForceStopedEntity(landedIcons[i].Reel, landedIcons[i].Line);
                if (entity != null)
                {
                    StartLandingAnimation(entity, landedIcons, i);
                }
            }
        }

        /// <summary>
        /// True for a missing (null) or empty list at this reel.
        /// </summary>
        private bool IsAnyIconLanded(int reelIndex)
        {
            return _landedIcons[reelIndex] == null || _landedIcons[reelIndex].Count == 0;
        }
    }
}
