/*
 * Landing animator for one reel engine that clears the anticipation animation on each landed cell.
 * In fast spin it skips the base landing flow and places scatter and jackpot overlays directly for
 * landed icons that have a force-stopped entity. It receives the shared cancellation token and
 * both icon controllers through its constructor, in the order given by the landing component's
 * parameter list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot361.Landing
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    internal class Slot361ReferenceAnimationLandingAnimator : ParametricLandingAnimator
    {
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private readonly Slot361ScatterAnimController _scatterAnimController;
        private readonly Slot361JackpotsAnimController _jackpotAnimController;
        private readonly Slot361CancellationToken _cancellationToken;

        public Slot361ReferenceAnimationLandingAnimator(
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            Slot361CancellationToken cancellationToken,
            Slot361ScatterAnimController scatterAnimController,
            Slot361JackpotsAnimController jackpotAnimController,
            ReelEngine reelEngine,
            int engineIndex,
            int gameSubTypeId,
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed,
            int minIconsToWin,
            int[] maxIconsOnReel,
            params int[] iconsIds) : base(
            reelEngine,
            engineIndex,
            gameSubTypeId,
            viewReelsGetter,
            playLandingAfterStopPressed,
            minIconsToWin,
            maxIconsOnReel,
            iconsIds)
        {
            _fastSpinConditionProvider = fastSpinConditionProvider;
            _cancellationToken = cancellationToken;
            _scatterAnimController = scatterAnimController;
            _jackpotAnimController = jackpotAnimController;
        }

        /// <summary>
        /// Adds its own landing-ended handler next to any other subscribers, such as the landing
        /// component's, and Unsubscribe removes it before the base unsubscribes.
        /// </summary>
        public override void Initialize(ContainerNode soundsScene, IIconModel iconModel)
        {
            base.Initialize(soundsScene, iconModel);
            OnLandingEnded += LandingEnded;
        }

        /// <summary>
        /// Stops the "anticipation" animation on the force-stopped entity at the landed reel and
        /// line.
        /// </summary>
        private void LandingEnded(int engineIndex, int reelIndex, int lineIndex, int iconId)
        {
            var entity = _reelEngine.GetForceStopedEntity(reelIndex, lineIndex);
            _reelEngine.StopAnimation(entity, "anticipation");
        }

        public override void Unsubscribe()
        {
            OnLandingEnded -= LandingEnded;
            base.Unsubscribe();
        }

        /// <summary>
        /// Without fast spin the base landing logic runs and nothing else happens. With fast spin,
        /// each landed icon on this reel that has a force-stopped entity gets its overlays placed
        /// one after another. Any exception is caught and ignored.
        /// </summary>
        protected override async void OnReelStopped(int reelIndex)
        {
            try
            {
                if (!_fastSpinConditionProvider.IsFastSpinEnabled())
                {
                    base.OnReelStopped(reelIndex);
                    return;
                }

                var icons = _landedIcons[reelIndex];
                for (int i = 0; i < icons.Count; i++)
                {
                    if (_reelEngine.GetForceStopedEntity(icons[i].Reel, icons[i].Line) != null)
                    {
                        await SetIcons(icons[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The icon's drawable index is used as the icon id for both controllers: scatter first,
        /// then jackpot, under the shared token. Cancellation is absorbed here.
        /// </summary>
        private async Task SetIcons(IconIndex icon)
        {
            var token = _cancellationToken.CancellationToken;
            try
            {
                await _scatterAnimController.SetIconsOnReelAsync(_engineIndex, icon.DrawableIndex, token);
                await _jackpotAnimController.SetIconsOnReelAsync(_engineIndex, icon.DrawableIndex, token);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
