/*
 * Runs the rising wild feature during free spins and then performs its closing steps however the
 * feature ends. ProcessAsync sends a Start event, starts the rising-wild sound and awaits the
 * processor. The finally block stops the sound, sends Stop, runs the provider's slot action,
 * removes the sticky icons, and then runs the win animation action. Each of the two actions is
 * awaited through the frame pulse with the same token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Actions.Win;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Slot.Slot332.Wild.RisingWild;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332FsRisingWildControllerFacade
    {
        private readonly IEventPublisher _eventPublisher;
        private readonly Slot332WildSoundController _wildSoundController;
        private readonly SlotIconsWinAnimationProvider _animationProvider;
        private readonly Slot332RisingWildProcessor _risingWildProcessor;
        private readonly ISlotActionProvider _actionProvider;
        private readonly IStickyIconController _stickyIconController;
        private readonly IFramePulse _framePulse;

        public Slot332FsRisingWildControllerFacade(
            IEventPublisher eventPublisher,
            Slot332WildSoundController wildSoundController,
            SlotIconsWinAnimationProvider animationProvider,
            Slot332RisingWildProcessor risingWildProcessor,
            ISlotActionProvider actionProvider,
            IStickyIconController stickyIconController,
            IFramePulse framePulse)
        {
            _eventPublisher = eventPublisher;
            _wildSoundController = wildSoundController;
            _animationProvider = animationProvider;
            _risingWildProcessor = risingWildProcessor;
            _actionProvider = actionProvider;
            _stickyIconController = stickyIconController;
            _framePulse = framePulse;
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            try
            {
                _eventPublisher.SendMessage<Slot332RisingWildFeatureEvents.Start>();

                _wildSoundController.PlayRisingWild();
                await _risingWildProcessor.ProcessAsync(token);
            }
            catch (Exception e) when (e is OperationCanceledException || e is TaskCanceledException)
            {
            }
            finally
            {
                // Runs after success, cancellation or failure, so every Start message and played
                // sound is paired with a Stop and a stop of the sound.
                _wildSoundController.StopRisingWild();
                _eventPublisher.SendMessage<Slot332RisingWildFeatureEvents.Stop>();

                // The slot action runs before the sticky icons are removed, and the win animation
                // runs only after that removal.
                await _framePulse.StartActionSafeAsync(_actionProvider.GetAction(), token);

                _stickyIconController.RemoveIcons();
                await _framePulse.StartActionSafeAsync(_animationProvider.GetAction(), token);
            }
        }
    }
}
