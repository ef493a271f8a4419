/*
 * Startup component that, after base initialization, has the controller build the sticky
 * renderers. When the start-game spin response reports remaining re-spins, it then restores the
 * stuck icons for the re-spin mode.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine.SlotSwitch;

namespace TelmeRia.Slot.Slot.Slot317.ReSpins.StickyIcons
{
    internal class Slot317StickyIconRendererComponent : SlotComponent
    {
        private readonly ISlotSwitcherModesEngineConfig _switcherConfig;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly ISlot317StickyIconRendererController _stickyController;

        public Slot317StickyIconRendererComponent(ISlotSwitcherModesEngineConfig switcherConfig
            , IStartGameResponseProvider startGameResponseProvider
            , ISlot317StickyIconRendererController stickyController)
        {
            _switcherConfig = switcherConfig;
            _startGameResponseProvider = startGameResponseProvider;
            _stickyController = stickyController;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token);

            // The renderers must exist before PreStickIconsAsync, since restored icons are placed
            // through them.
            _stickyController.CreateStickyRenderers();

            var response = _startGameResponseProvider.Response.SpinResponse;
            // A re-spin count of zero skips restoring, so the board starts with no sticky icons.
            if (response.ReSpinCount > 0)
            {
                await _stickyController.PreStickIconsAsync(_switcherConfig.RespinSlotMode, response, token);
            }
        }
    }
}
