/*
 * Landing component that passes this game's fast-spin provider, cancellation token and both icon
 * controllers to each landing animator. When an animator reports a landed icon, it places scatter
 * and jackpot overlays on that engine. Subscription to every animator's landing-ended event is
 * added in Initialize and removed in Deinitialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot361.Configs;
using Monosyne.Components;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot361.Landing
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    internal class Slot361ParametricLandingAnimationComponent :
        ParametricLandingAnimationComponent<Slot361ReferenceAnimationLandingAnimator>
    {
        private readonly Slot361ScatterAnimController _scatterAnimController;
        private readonly Slot361JackpotsAnimController _jackpotAnimController;
        private readonly Slot361CancellationToken _cancellationToken;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;

        public Slot361ParametricLandingAnimationComponent(
            IList<int> enginesIndexes,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            Slot361ScatterAnimController scatterAnimController,
            Slot361JackpotsAnimController jackpotAnimController,
            Slot361CancellationToken cancellationToken,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            int[] maxIconOnReel = null,
            params int[] iconsIds) : base(
                enginesIndexes,
                playLandingAfterStopPressed,
                minIconsToWin,
                maxIconOnReel,
                iconsIds)
        {
            _scatterAnimController = scatterAnimController;
            _jackpotAnimController = jackpotAnimController;
            _cancellationToken = cancellationToken;
            _fastSpinConditionProvider = fastSpinConditionProvider;
        }

        /// <summary>
        /// The four extra objects go in front of the base parameters. Their order matches the first
        /// four constructor parameters of Slot361ReferenceAnimationLandingAnimator: fast-spin
        /// provider, cancellation token, scatter controller, jackpot controller.
        /// </summary>
        protected override object[] GetParameters(
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            GameComponent soundsScene,
            IIconModel iconModel,
            bool playLandingAfterStopPressed,
            int[] iconsIds)
        {
            var parameters =
                base.GetParameters(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, soundsScene,
                                   iconModel, playLandingAfterStopPressed, iconsIds);

            return
                new object[]
                    {
                        _fastSpinConditionProvider,
                        _cancellationToken,
                        _scatterAnimController,
                        _jackpotAnimController
                    }
                        .Concat(parameters)
                        .ToArray();
        }

        /// <summary>
        /// Subscribes after base initialization, to every animator in _landingAnimators.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _landingAnimators.ForEach(
                                         x =>
                                         {
                                             x.OnLandingEnded += OnLandingEnded;
                                         });
        }

        /// <summary>
        /// Unsubscribes before base deinitialization, the reverse of Initialize.
        /// </summary>
        public override void Deinitialize()
        {
            _landingAnimators.ForEach(
                                         x =>
                                         {
                                             x.OnLandingEnded -= OnLandingEnded;
                                         });
            base.Deinitialize();
        }

        /// <summary>
        /// Scatter overlays are placed before jackpot overlays for the same icon. Each controller
        /// ignores ids it does not handle. The token is read once, so both calls share the same
        /// cancellation, and a cancellation ends the handler quietly.
        /// </summary>
        private async void OnLandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            var token = _cancellationToken.CancellationToken;
            try
            {
                await _scatterAnimController.SetIconsOnReelAsync(engineIndex, iconId, token);
                await _jackpotAnimController.SetIconsOnReelAsync(engineIndex, iconId, token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
