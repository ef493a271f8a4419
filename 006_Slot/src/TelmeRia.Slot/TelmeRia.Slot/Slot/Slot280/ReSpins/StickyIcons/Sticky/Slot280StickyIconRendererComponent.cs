using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Sticky
{
    /// <summary>
    /// Creates the slot's sticky icon renderers when the game starts and takes the sticked icons off at the end.
    /// </summary>
    internal class Slot280StickyIconRendererComponent : SlotComponent
    {
        private readonly ISlot280StickyIconRendererController _stickyController;

        public Slot280StickyIconRendererComponent(ISlot280StickyIconRendererController stickyController)
        {
            _stickyController = stickyController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            _stickyController.CreateStickyRenderers();
        }

        public override void Deinitialize()
        {
            _stickyController.UnStickIcons();
            base.Deinitialize();
        }
    }
}
