/*
 * Builds Slot379LandingAnimator instances for the shared parametric landing component by adding
 * four Slot379-specific dependencies in front of the constructor arguments that the base prepares.
 * The base receives the engine indexes, the stop-press flag, the minimum icon count, the per-reel
 * maxima and the icon ids. GetParameters returns the argument array for each animator, so the
 * order of that array must match the animator's constructor parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot379.Features.Landing
{
    internal class Slot379ParametricLandingAnimationComponent : ParametricLandingAnimationComponent<Slot379LandingAnimator>
    {
        private readonly IResponseProvider<Slot379MaasSpinModel> _maasSpinResponseProvider;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly Slot379IconsConfig _iconsConfig;

        /// <summary>
        /// The four extra dependencies are only stored here and handed to each animator through
        /// GetParameters; the remaining arguments go to the base.
        /// </summary>
        public Slot379ParametricLandingAnimationComponent(IResponseProvider<Slot379MaasSpinModel> maasSpinResponseProvider,
                                                          ISlot355ParamsConfig paramsConfig,
                                                          Slot379IconsConfig iconsConfig,
                                                          ISlotStateProvider slotStateProvider,
                                                          IList<int> enginesIndexes,
                                                          bool playLandingAfterStopPressed,
                                                          int minIconsToWin,
                                                          int[] maxIconOnReel = null,
                                                          params int[] iconsIds) : base(enginesIndexes,
            playLandingAfterStopPressed, minIconsToWin, maxIconOnReel, iconsIds)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _paramsConfig = paramsConfig;
            _slotStateProvider = slotStateProvider;
            _iconsConfig = iconsConfig;
        }

        protected override object[] GetParameters(ReelEngine reelEngine,
                                                  int engineIndex,
                                                  int gameSubTypeId,
                                                  Func<List<List<int>>> viewReelsGetter,
                                                  GameComponent soundsScene,
                                                  IIconModel iconModel,
                                                  bool playLandingAfterStopPressed,
                                                  int[] iconsIds)
        {
            // The base array must line up with the animator's remaining parameters, reelEngine
            // through iconsIds. soundsScene and iconModel are passed in, but the animator
            // constructor takes neither, so the base decides what the array holds.
            var parameters = base.GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, soundsScene,
                iconModel, playLandingAfterStopPressed, iconsIds);
            // The extra values go first, in the same order as the first four parameters of the
            // Slot379LandingAnimator constructor: response provider, params config, icons config,
            // state provider. Reordering either side breaks the match between the array and the
            // constructor.
            return new object[] { _maasSpinResponseProvider, _paramsConfig, _iconsConfig, _slotStateProvider }.Concat(parameters).ToArray();
        }
    }
}
