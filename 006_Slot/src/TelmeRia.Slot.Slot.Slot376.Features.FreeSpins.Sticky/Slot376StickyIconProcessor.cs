/*
 * Turns mystery replacements that land on cash or jackpot icons into sticky scatter controls. It
 * keeps only replacements whose target icon is in the config's cash or jackpot sets and starts one
 * task per kept position, all running at once. Each task skips positions that already hold a
 * sticky icon. Otherwise it sticks a control, blanks the reel icon beneath it and shows the
 * control statically in its colour. The caller reads the stuck controls through GetStickyIcons and
 * removes them all with Cleanup.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot376.Configs;
using TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Scatter;
using TelmeRia.Slot.Slot.Slot376.Model;
using Monosyne;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot376.Features.FreeSpins.Sticky
{
    public class Slot376StickyIconProcessor : ISlot376StickyIconProcessor
    {
        private const int ScatterDrawOrder = 100;

        private readonly IResponseProvider<Slot376MaasSpinModel> _spinResponseProvider;
        private readonly IStickyIconController _stickyIconController;
        private readonly Slot376CashIconsConfig _cashIconsConfig;
        private readonly ISlot376ScatDataProvider _scatDataProvider;
        private readonly ISlot376ScatterIconReplacer _scatterIconReplacer;

        public string FreeSpinType { get; }

        public Slot376StickyIconProcessor(
            string freeSpinType,
            IResponseProvider<Slot376MaasSpinModel> spinResponseProvider,
            IStickyIconController stickyIconController,
            Slot376CashIconsConfig cashIconsConfig,
            ISlot376ScatDataProvider scatDataProvider,
            ISlot376ScatterIconReplacer scatterIconReplacer)
        {
            FreeSpinType = freeSpinType;

            _spinResponseProvider = spinResponseProvider;
            _stickyIconController = stickyIconController;
            _cashIconsConfig = cashIconsConfig;
            _scatDataProvider = scatDataProvider;
            _scatterIconReplacer = scatterIconReplacer;
        }

        public Task ProcessStickyIconsAsync(CancellationToken token)
        {
            // The query is lazy and runs inside the foreach. The cash/jackpot union is rebuilt for
            // every element it tests.
            var mysteryIconReplacements = _spinResponseProvider.Current.MysteryIconReplacements.MysteryIconReplacements
                .Where(x => _cashIconsConfig.CashIcons.Union(_cashIconsConfig.JackpotIcons).Contains(x.ToIconId))
                .Select(x => new IconIndex(x.Position.X, x.Position.Y, x.ToIconId, true));

            var processTasks = new List<Task>();
            // Every ProcessIconInfoAsync call starts before any is awaited, so positions are
            // handled concurrently. With no matches, WhenAll returns a task that has already
            // completed.
            foreach (var icon in mysteryIconReplacements)
            {
                processTasks.Add(ProcessIconInfoAsync(icon, token));
            }
            // If any per-icon task faults, the returned task faults too.
            return Task.WhenAll(processTasks);
        }

        public List<Slot376ScatterUiControl> GetStickyIcons()
        {
            return _stickyIconController.GetIcons<Slot376ScatterUiControl>().ToList();
        }

        public void Cleanup()
        {
            _stickyIconController.RemoveIcons();
        }

        private async Task ProcessIconInfoAsync(IconIndex icon, CancellationToken token)
        {
            var iconIndex = new Point(icon.Reel, icon.Line);
            // Scat data is looked up before the existence check, so it is fetched even for
            // positions that get skipped. No jackpot is passed.
            var scatData = _scatDataProvider.GetScatData(icon.DrawableIndex, iconIndex, null);

            // A position that already holds a sticky icon, for example one left from an earlier
            // call, is not stuck again.
            if (!_stickyIconController.IsExists(iconIndex))
            {
                var stickyIcon = await _stickyIconController.StickAsync<Slot376ScatterUiControl>(icon.ToString(), iconIndex, token);
                stickyIcon.DrawOrder = icon.Reel + icon.Line + ScatterDrawOrder;

                // The reel icon under the sticky control is swapped for the configured empty icon.
                _scatterIconReplacer.ReplaceIcon(icon, _cashIconsConfig.EmptyIconId);

                stickyIcon.Static(scatData.Color);
            }
        }
    }
}
