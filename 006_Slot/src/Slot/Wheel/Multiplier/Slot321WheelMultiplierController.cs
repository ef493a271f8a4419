/*
 * Applies a reel's wheel multiplier to the sticky cash icons on that reel, between the character's
 * start and end multiplier animations. A single particle control is created for the run, moved to
 * each icon position in turn while that icon's price is multiplied, and disposed at the end.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.StickyIcons.Controller;
using Monosyne;
using Slots.Common.API.Model;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Wheel.Multiplier
{
    internal class Slot321WheelMultiplierController
    {
        private readonly Slot321WheelDataProvider _wheelDataProvider;
        private readonly Slot321StickyIconsController _stickyIconsController;
        private readonly Slot321WheelMultiplierParticlesController _particlesController;
        private readonly Slot321CharacterController _characterController;

        public Slot321WheelMultiplierController(
            Slot321WheelDataProvider wheelDataProvider,
            Slot321StickyIconsController stickyIconsController,
            Slot321WheelMultiplierParticlesController particlesController,
            Slot321CharacterController characterController)
        {
            _wheelDataProvider = wheelDataProvider;
            _stickyIconsController = stickyIconsController;
            _particlesController = particlesController;
            _characterController = characterController;
        }

        public async Task ProcessAsync(int reelIndex, CancellationToken token)
        {
            // Throws at once if the token is already cancelled, before any icon positions or data
            // are read.
            token.ThrowIfCancellationRequested();

            var positions = _stickyIconsController.GetIconsPositionOnReel(reelIndex);
            var multiplier = _wheelDataProvider.GetMultiplierOnReel(reelIndex);

            await _characterController.ShowMultiplierStartAnimationAsync(multiplier, token);
            // The three steps run strictly in sequence: start animation, icon updates, then end
            // animation.
            await UpdateCashIcons(positions, multiplier, token);
            await _characterController.ShowMultiplierEndAnimationAsync(multiplier, token);
        }

        private async Task UpdateCashIcons(IEnumerable<Point> positions, int multiplier, CancellationToken token)
        {
            // Create is outside the try, so if creation fails or is cancelled, Dispose is not
            // called.
            await _particlesController.Create(token);

            try
            {
                foreach (var position in positions)
                {
                    // Icons are processed one after another; for each icon, the particle animation
                    // and the price multiplication run concurrently, and the next icon waits for
                    // both.
                    await Task.WhenAll(
                        _particlesController.AnimAsync(position, token),
                        _stickyIconsController.MultiplyIconPriceAsync(position, multiplier, token));
                }
            }
            finally
            {
                // Runs on success, cancellation or exception, so the particle is removed and
                // disposed in every case once it has been created.
                _particlesController.Dispose();
            }
        }
    }
}
