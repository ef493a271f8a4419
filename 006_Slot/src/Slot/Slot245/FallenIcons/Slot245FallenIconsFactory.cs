/*
 * Creates and configures one fallen icon control for a grid cell. Its special flag, prize type and
 * prize value come from the config and the cash icons controller, all keyed by the cell's drawable
 * index.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.CashIcons;
using Slots.Common.Machines.Resources;

namespace TelmeRia.Slot.Slot.Slot245.FallenIcons
{
    public class Slot245FallenIconsFactory
    {
        private readonly ISlot245FallenIconsConfig _config;
        private readonly ISlotUiControlFactory _factory;
        private readonly ICashIconsController<CashIconItem> _cashIconsController;

        public Slot245FallenIconsFactory(
            ISlot245FallenIconsConfig config,
            ISlotUiControlFactory factory,
            ICashIconsController<CashIconItem> cashIconsController)
        {
            _config = config;
            _factory = factory;
            _cashIconsController = cashIconsController;
        }

        public async Task<Slot245FallenIconUiControl> CreateAsync(IconIndex index, CancellationToken token)
        {
            var icon = await _factory.CreateAndInitializeAsync<Slot245FallenIconUiControl>(token);
            // A control that finishes after cancellation is disposed before the throw, so it is
            // not left behind.
            if (token.IsCancellationRequested)
            {
                (icon as IDisposable)?.Dispose();
                token.ThrowIfCancellationRequested();
            }

            icon.IsSpecial = _config.SpecialFallenIconIds.Contains(index.DrawableIndex);
            // The prize type is the key of the first config group that lists this index; First
            // throws when no group lists it.
            icon.PrizeType = _config.FallenIconsStateIds.First(i => i.Value.Contains(index.DrawableIndex)).Key;
                
            var iconInfo = _cashIconsController.Icons
                .FirstOrDefault(i => i.IconId == index.DrawableIndex);
            // Cells with no matching cash icon get a prize value of 0.
            icon.PrizeValue = iconInfo?.TotalWin ?? 0;

            return icon;
        }
    }
}
