/*
 * Sets up landing animations for the configured icons. Each landing length is taken from the
 * icon's "anticipation" animation plus a 100 ms margin. Every icon except ID 1 is given the
 * "icon_special_moon" sound.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot333
{
    internal class Slot333LandingAnimator : ParametricLandingAnimator
    {
        public Slot333LandingAnimator(
          TelmeRia.Core.ReelEngine reelEngine,
          int engineIndex,
          int gameSubTypeId,
          Func<List<List<int>>> viewReelsGetter,
          bool playLandingAfterStopPressed,
          int minIconsToWin,
          int[] maxIconsOnReel,
          params int[] iconsIds)
          : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
        }

        public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            // The base call runs first, so the lengths and sounds set below overwrite what it
            // stored for the same indices.
            base.Initialize(soundsScene, iconModel);
            for (int index = 0; index < this._iconsIds.Length; ++index)
            {
                AbstractNode scatterIconAnimConfig = iconModel.Icon(this._iconsIds[index], true);
                // Indexed in parallel with _iconsIds: an 800 ms anticipation animation gives a
                // landing length of 900.
                this._landingAnimationLengths[index] = (int)scatterIconAnimConfig.GetAnimation("anticipation").DurationInMilliseconds + 100;
                // Icon ID 1 keeps the sound chosen by the base initializer; every other ID gets
                // the moon sound.
                if (this._iconsIds[index] != 1)
                    this._landingSounds[index] = soundsScene.FindById<AbstractNode>("icon_special_moon").ExtractSound();
            }
        }
    }
}
