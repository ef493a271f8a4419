using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot280.ReSpins.StickyIcons.Frame
{
    /// <summary>
    /// Creates the slot's icon frame renderers when the game starts and removes the frames at the end.
    /// </summary>
    internal class Slot280IconFrameRendererComponent : SlotComponent
    {
        private readonly ISlot280IconFrameRendererController _frameController;

        public Slot280IconFrameRendererComponent(ISlot280IconFrameRendererController frameController)
        {
            _frameController = frameController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            _frameController.CreateFrameRenderers();
        }

        public override void Deinitialize()
        {
            _frameController.RemoveAllFrames();
            base.Deinitialize();
        }
    }
}
