/*
 * Creates big stacked-icon controls. It loads the control resource by icon id and size, then
 * places the control by multiplying the icon's cell position by the reel symbol size.
 */
using TelmeRia.Core;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Control;
using TelmeRia.Slot.Components.BigIcon.Factory;
using TelmeRia.Slot.Slot.Slot282.StackedIcons.Icon;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot282.StackedIcons
{
    public class Slot282StackedIconFactory : IBigIconControlFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;

        public Slot282StackedIconFactory(ISlotUiControlFactory controlFactory, IReelEngine reelEngine)
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
        }

        public async Task<IBigIconUiControl> CreateAsync(BigIconDto data, CancellationToken token)
        {
            var bigIconControl = await _controlFactory
                .CreateAndInitializeAsync<Slot282BigIconControl>(token, data.Id, data.Size.Height, data.Size.Width);
            var symbolSize = _reelEngine.ReelConfig.SymbolSize;
            // Grid to pixel conversion: cell (2, 1) with symbol size (150, 120) gives position
            // (300, 120).
            var position = (data.Position.X * symbolSize.X, data.Position.Y * symbolSize.Y);
            bigIconControl.TransformModel.Position = new Vector2D(position.Item1, position.Item2);

            return bigIconControl;
        }
    }
}
