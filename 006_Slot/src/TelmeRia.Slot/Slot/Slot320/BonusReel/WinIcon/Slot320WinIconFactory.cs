/*
 * Creates and sets up a win icon control from a Slot320WinIconDto, using Size as the resource
 * argument.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;

namespace TelmeRia.Slot.Slot.Slot320.BonusReel.WinIcon
{
    public class Slot320WinIconFactory
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IReelEngine _reelEngine;

        public Slot320WinIconFactory(ISlotUiControlFactory controlFactory, IReelEngine reelEngine)
        {
            _controlFactory = controlFactory;
            _reelEngine = reelEngine;
        }

        public async Task<Slot320WinIconControl> CreateIconAsync(Slot320WinIconDto data, CancellationToken token)
        {
            Slot320WinIconControl icon =
                await _controlFactory.CreateAndInitializeAsync<Slot320WinIconControl>(token, data.Size);

            // Places the icon at x 0, one symbol height down.
            icon.TransformModel.Position = new Vector2D(0, _reelEngine.ReelConfig.SymbolSize.Y);
            icon.SetPrizeState(data.State);

            // The count and amount are only written when positive, so a zero leaves the text the
            // resource already shows.
            if (data.FreeSpinsCount > 0)
            {
                icon.SetFreeSpinsCount(data.FreeSpinsCount);
            }

            if (data.Amount > 0)
            {
                icon.SetWinAmount(data.Amount);
            }

            return icon;
        }
    }
}
