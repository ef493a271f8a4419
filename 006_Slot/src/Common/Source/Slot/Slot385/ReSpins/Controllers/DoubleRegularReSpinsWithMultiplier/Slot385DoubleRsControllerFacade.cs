/*
 * Starts three re-spin setup operations at once and returns one task that completes when all of
 * them have finished: sticking and setting up icons, spinning the bonus reel, and creating the
 * highlight frame. The sticky-icon and bonus-reel tasks are wrapped with WithCancellation(token),
 * while the highlight-frame task only receives the token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot356.Actions.Bonus;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors.Controllers;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot385.ReSpins.RegularReSpinsWithMultiplier.Highlight;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot385.ReSpins.DoubleRegularReSpinsWithMultiplier.Controller
{
    internal class Slot385DoubleRsControllerFacade : ISlot356DoubleRsControllerFacade
    {
        private readonly Slot356DoubleRsBonusReelStartActionController _bonusReelStartActionController;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly ISlot385HighlightFrameController _highlightFrameController;

        public Slot385DoubleRsControllerFacade(
            Slot356DoubleRsBonusReelStartActionController bonusReelStartActionController,
            Slot356StickyIconsController stickyIconsController,
            ISlot385HighlightFrameController highlightFrameController)
        {
            _bonusReelStartActionController = bonusReelStartActionController;
            _stickyIconsController = stickyIconsController;
            _highlightFrameController = highlightFrameController;
        }

        /// <summary>
        /// All three calls are made before anything is awaited, so they run concurrently.
        /// Task.WhenAll completes only after every one has ended, and it faults if any of them
        /// faults.
        /// </summary>
        public Task ExecuteAsync(CancellationToken token)
        {
            var tasks = new System.Collections.Generic.List<Task>();
            var stickyIconsSetupTask = _stickyIconsController.StickAndSetUpIconsAsync(token).WithCancellation(token);
            tasks.Add(stickyIconsSetupTask);
            var bonusReelSpinTask = _bonusReelStartActionController.SpinAsync(token).WithCancellation(token);
            tasks.Add(bonusReelSpinTask);
            var highlightFrameTask = _highlightFrameController.CreateAndSetupAsync(token);
            tasks.Add(highlightFrameTask);

            return Task.WhenAll(tasks);
        }
    }
}
