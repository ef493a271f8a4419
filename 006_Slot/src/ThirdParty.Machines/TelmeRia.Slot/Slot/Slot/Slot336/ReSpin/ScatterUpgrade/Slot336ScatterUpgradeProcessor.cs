/*
 * Plays the scatter upgrades from the current spin response. The upgrade entries are sorted by
 * column, then by row. One good-fortune animation is awaited for the whole sorted list. Each entry
 * with a nonzero current upgrade then updates its sticky icon, one at a time. Type is the key
 * under which the re-spin processors look this processor up.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade
{
    public class Slot336ScatterUpgradeProcessor : ISlot336ScatterUpgradeProcessor
    {
        public string Type { get; }

        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly ISlot336GoodFortuneController _goodFortuneRegularController;
        private readonly IStickyIconController _stickyIconController;
        private readonly ISlot336ChipsValueProvider _chipsValueProvider;

        public Slot336ScatterUpgradeProcessor(IResponseProvider<Slot336MaasSpinModel> responseProvider,
            ISlot336GoodFortuneController goodFortuneRegularController, 
            IStickyIconController stickyIconController,
            ISlot336ChipsValueProvider chipsValueProvider,
            string type)
        {
            Type = type;
            _responseProvider = responseProvider;
            _goodFortuneRegularController = goodFortuneRegularController;
            _stickyIconController = stickyIconController;
            _chipsValueProvider = chipsValueProvider;
        }
        
        public async Task ProcessScatterUpgradesAsync(CancellationToken token)
        {
            // Sorting by X, then by Y, fixes the order: for example, (1,2), (0,3), (1,0) play as
            // (0,3), (1,0), (1,2).
            var scatUpgrades = _responseProvider.Current.ReSpinScattersUpdateModel.ScattersUpdateModels
                .OrderBy(x => x.Position.X)
                .ThenBy(x => x.Position.Y)
                .ToList();

            await _goodFortuneRegularController.PlayGoodFortuneAnimationAsync(scatUpgrades, token);

            foreach (var scatterUpdateModel in scatUpgrades)
            {
                // Entries with a zero current upgrade still take part in the good-fortune
                // animation but change no icon.
                if (scatterUpdateModel.CurrentUpgradeValue == 0)
                {
                    continue;
                }
                
                var icon = _stickyIconController.GetIcon<Slot336StickyIconUiControl>(scatterUpdateModel.Position);
                // The raw upgrade amount is converted by the chips value provider into a
                // bet-scaled value before it is added.
                var upgradeValue = _chipsValueProvider.GetChipValueCurrentUpgradeWithBet(scatterUpdateModel.CurrentUpgradeValue);
                // The coin target is this chip's value from the provider plus the bet-scaled
                // upgrade.
                var currentValue =
                    _chipsValueProvider.GetChipValue(scatterUpdateModel.IconId, scatterUpdateModel.Position, false, false);

                // This call is not awaited, so the upgrade animation starts and the coin update
                // below begins without waiting for it.
                icon.ShowUpgradeAnimationAsync(upgradeValue, token);
                // Awaiting here makes the icons update one after another, in sorted order.
                await icon.UpdateCoinValueWithAnimationAsync(currentValue + upgradeValue, token);
            }
        }
    }
}
