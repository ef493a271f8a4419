/*
 * Creates sticky icon controls. It maps an icon id to a control type through the icons config,
 * then builds and initializes that control asynchronously under the cancellation token. Finally it
 * sets the id on the control and puts it in its idle state.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;
using Slots.Common.Machines.Resources;
using Core.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins
{
    internal class Slot339StickyIconFactory
    {
        private readonly Slot339IconsConfig _iconsConfig;
        private readonly ISlotUiControlFactory _controlFactory;

        public Slot339StickyIconFactory(ISlotUiControlFactory controlFactory, Slot339IconsConfig iconsConfig)
        {
            _controlFactory = controlFactory;
            _iconsConfig = iconsConfig;
        }

        public async Task<Slot339StickyIconUIControl> CreateIconAsync(int iconId, CancellationToken token)
        {
            var type = _iconsConfig.IconIdTypeMapping[iconId];
            var icon = await _controlFactory
                .CreateAndInitializeAsync<Slot339StickyIconUIControl>(type)
                .WithCancellation(token);

            icon.IconId = iconId;
            icon.IdleState();
            return icon;
        }
    }
}
